/*
 * Tracks whether an object tagged PAreaClick overlaps this trigger and stores the result on the
 * linked TombS, whose click handler reads isCanClick.
 */
using UnityEngine;

public class AktivClickGhost : MonoBehaviour
{
    public TombS tombS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PAreaClick")
        {
            tombS.isCanClick = true;
            Debug.Log("isCanClick:" + tombS.isCanClick);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving the area clears the flag again, so the tomb only accepts clicks while the
        // overlap lasts.
        if (other.gameObject.tag == "PAreaClick")
        {
            tombS.isCanClick = false;
            Debug.Log("isCanClick:" + tombS.isCanClick);
        }
    }
}
