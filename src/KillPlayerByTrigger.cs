using UnityEngine;

public class KillPlayerByTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other){
        // The player dies at once, without waiting to land.
        if(other.gameObject.tag == "Player"){
            other.gameObject.GetComponent<PlayerS>().Die();
        }
    }
}
