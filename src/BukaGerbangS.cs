/*
 * Loads the scene named in pindahKeScene when this object is clicked while an object tagged
 * PAreaClick overlaps its trigger, and plays the monster sound "Hai" when the object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BukaGerbangS : MonoBehaviour
{
    public string pindahKeScene;
    public bool isCanClick;
    bool isClicked;

    // Start is called before the first frame update
    void Start()
    {
        SoundManager.instance.PlaySFX_Monster("Hai");
    }

    void OnMouseDown()
    {
        // isClicked makes the load happen at most once, even if the player clicks again before the
        // scene switches.
        if (isCanClick && isClicked == false)
        {
            isClicked = true;
            Debug.Log("click");
            SceneManager.LoadScene(pindahKeScene);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PAreaClick")
        {
            isCanClick = true;
            Debug.Log("isCanClick:" + isCanClick);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "PAreaClick")
        {
            isCanClick = false;
            Debug.Log("isCanClick:" + isCanClick);
        }
    }
}
