using UnityEngine;
using DG.Tweening;
public class DragonS : MonoBehaviour
{
    public float delayNya;
    // Start is called before the first frame update
    void Start()
    {
        // delayNya is read here, so spawners set it right after Instantiate, before the first
        // frame.
        Invoke("move", delayNya);
    }


    void move()
    {
        gameObject.transform.DOMoveX(15, 4f);
    }
}
