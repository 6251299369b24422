/*
 * Runs the tomb's ghost scene once, on a click made while isCanClick is set; AktivClickGhost sets
 * that flag from its trigger. The click plays smoke, snaps and then widens the camera view, moves
 * and turns the player, sets PlayerS.Xmin to 4.8 and activates the door. GhostShow spawns the
 * ghost at 1.5 s, and AnimKelar clears GlobalVarS.isAnimated at 2 s.
 */
using UnityEngine;
using DG.Tweening;
public class TombS : MonoBehaviour
{
    [Header("Obj")]
    public GameObject Chara;
    public DoorS doorS;
    public GameObject ghostPref;
    GameObject ghost;
    public ParticleSystem asap;
    [Header("var")]
    public bool isCanClick;
    bool isClicked;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        if (isCanClick && isClicked == false)
        {
            isClicked = true;
            Debug.Log("click");
            GlobalVarS.isAnimated = true;
            asap.time = 0;
            asap.Play();
            Invoke("GhostShow", 1.5f);
            Camera.main.fieldOfView = 40f;
            Camera.main.DOFieldOfView(60f, 0.5f).SetDelay(1.5f);
            Camera.main.transform.position = new Vector3(-0.19f, 0.81f, Camera.main.transform.position.z);
            Chara.transform.DOMove(new Vector3(4.895576f, -4.025592f, 0f), 0.25f);
            if (Chara.transform.localScale.x > 0)
            {
                Chara.transform.DOScaleX(-Chara.transform.localScale.x, 0.1f);

            }
            Chara.GetComponent<PlayerS>().Xmin = 4.8f;
            doorS.isAktif = true;
            Invoke("AnimKelar", 2f);
        }

    }
    void GhostShow()
    {
        ghost = Instantiate(ghostPref, new Vector3(-0.19f, 2.1f, 0), Quaternion.identity);
        // The ghost waits 2.6 s from its own start, about 4.1 s after the click, so it begins
        // chasing only after AnimKelar has cleared isAnimated at 2 s.
        ghost.GetComponent<GhostS>().delayNya = 2.6f;
        Chara.GetComponent<Animator>().SetTrigger("ScreamGhost");
        SoundManager.instance.PlaySFX_Monster("Kunti2");
        SoundManager.instance.PlaySFX_Player("PlayerScream");
    }
    void AnimKelar()
    {
        GlobalVarS.isAnimated = false;
    }
}
