/*
 * Makes a ghost chase the player. After delayNya seconds it triggers its first child's Move
 * animation; from then on, whenever GlobalVarS.isAnimated is false, it turns toward the player
 * each frame and moves forward at speedX units per second.
 */
using UnityEngine;
using DG.Tweening;
public class GhostS : MonoBehaviour
{
    public float delayNya;
    bool isMove;
    GameObject Chara;
    
    float speedX = 10f;
    // Start is called before the first frame update
    void Start()
    {
        Chara = GameObject.FindGameObjectWithTag("Player");
        Invoke("move", delayNya);
    }

    void move()
    {
        transform.GetChild(0).GetComponent<Animator>().SetTrigger("Move");
        isMove = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (isMove == true && GlobalVarS.isAnimated == false)
        {
            Vector3 charaPos = Chara.transform.position;
            // The target is flattened to z = 0, so a ghost that starts at z = 0 stays in that
            // plane.
            Vector3 charaPosT = new Vector3(charaPos.x,charaPos.y,0);
            this.transform.LookAt(charaPosT);
            this.transform.Translate(Vector3.forward * Time.deltaTime * speedX);
        }
    }
    private void LateUpdate()
    {
        if (isMove == true && GlobalVarS.isAnimated == false)
        {
            // LookAt tilts the object around x and y; keeping only z undoes that tilt after the
            // move is done.
            transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
        }
    }
}
