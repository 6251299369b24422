/*
 * Plays the monster sound Hai when the player enters this trigger. With isTriggerLoop false it
 * plays only the first time, because isActive then blocks it; with isTriggerLoop true it plays on
 * every entry.
 */
using UnityEngine;

public class TriggerSoundS : MonoBehaviour
{
    public bool isTriggerLoop;
    public bool isActive;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if ((isTriggerLoop==false && isActive==false) || isTriggerLoop==true)
            {
                isActive = true; 
                SoundManager.instance.PlaySFX_Monster("Hai");
            }
        }
    }
}
