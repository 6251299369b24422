using UnityEngine;

public class AktivPohon : MonoBehaviour
{
    public GameObject pohon;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   void OnTriggerEnter2D(Collider2D other){
        // The tag checked is "character", not the "Player" tag used elsewhere.
        if(other.gameObject.tag == "character"){
        }
    }
}
