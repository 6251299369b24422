/*
 * Runs a scripted scene in which a clicked object transforms and a dragon appears. A click while
 * an object tagged PAreaClick overlaps the trigger sets the animator's rubah flag, moves the
 * camera and player, and activates the door. ChangeToDragon, which is public and not called in
 * this file, then spawns the dragon, clears GlobalVarS.isAnimated and destroys pohon.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeObject : MonoBehaviour
{
    public DoorS doorS;
    public GameObject pohon;
    public GameObject DragonPref;
    GameObject Chara;
    Animator myAnimator;
    public bool isCanClick;
    bool isClicked;

    // Start is called before the first frame update
    void Start()
    {
        Chara = GameObject.FindGameObjectWithTag("Player");
        myAnimator = gameObject.GetComponent<Animator>();
    }

    void OnMouseDown()
    {
        if (isCanClick && isClicked == false)
        {
            isClicked = true;
            Debug.Log("click");
            GlobalVarS.isAnimated = true;
            myAnimator.SetBool("rubah", true);
            SoundManager.instance.PlaySFX_Obj("TreeMorph");

            // Camera sequence: slide to this object's x over 0.25 s, snap the field of view to 40
            // and widen it to 60 after 1 s, then slide back to x = -1 after 0.8 s, so the two
            // moves do not overlap.
            Camera.main.transform.DOLocalMoveX(gameObject.transform.position.x, 0.25f);
            Camera.main.fieldOfView = 40f;
            Camera.main.DOFieldOfView(60f, 0.5f).SetDelay(1.0f);
            Camera.main.transform.DOLocalMoveX(-1, 0.25f).SetDelay(0.8f);
            Chara.transform.DOMove(new Vector3(-1f, -2.086f, 0f), 0.25f).OnComplete(kaget);
            // Only a positive x scale is flipped, so the player ends up facing negative x
            // whichever way they faced before.
            if (Chara.transform.localScale.x > 0)
            {
                Chara.transform.DOScaleX(-Chara.transform.localScale.x, 0.1f);

            }
            doorS.isAktif = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PAreaClick")
        {
            isCanClick = true;
            Debug.Log("isCanClick:"+isCanClick);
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
    void kaget()
    {
        Chara.GetComponent<Animator>().SetTrigger("ScreamDragon");
        SoundManager.instance.PlaySFX_Player("PlayerScream");
    }
    public void ChangeToDragon()
    {
        // DragonS reads delayNya in its Start, which runs after this assignment, so the 3.1 s
        // delay takes effect.
        GameObject Dragon1 = Instantiate(DragonPref, new Vector3(-10.5f,transform.position.y,transform.position.z), Quaternion.identity);
        Dragon1.GetComponent<DragonS>().delayNya = 3.1f;
        GlobalVarS.isAnimated = false;
        Destroy(pohon);
    }
}
