using UnityEngine;

public class GroundCheckS : MonoBehaviour
{
    private PlayerS  playerS;

    // Start is called before the first frame update
    void Start()
    {
        // Grounding itself is tested by PlayerS.IsGrounded with an overlap circle.
        playerS = gameObject.GetComponentInParent<PlayerS>(); //component parent utama
    }


    void OnTriggerEnter2D(Collider2D col)
    {
       
    }
    void OnTriggerStay2D(Collider2D col)
    {
        
    }
    void OnTriggerExit2D(Collider2D col)
    {
       
    }
}
