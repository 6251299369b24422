/*
 * Runs a timed puzzle and its two outcomes. StartGame shuffles the sprites into the listMataPisau
 * slots and shows uiGame, and the slots set isBerhasil as they are swapped. While uiGame is
 * active, Update counts down from 15 seconds and calls cekResult on timeout. cekResult hides the
 * UI, spawns the dragon and plays either the success chain (dragonDie, DelayTrans, then
 * KelarAnimResult through Invoke) or the failure scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class GameS5 : MonoBehaviour
{
    public Sprite[] stokMataPisau;
    [Header("list")]
    public GameObject listMataPisau;
    [Header("uiGame")]
    public GameObject uiGame;
    public Text timerT;
    [Header("result")]
    public bool isBerhasil;
    [Header("Obj")]
    public GameObject chara;
    public GameObject DragonPref;
    public GameObject DragonDiePref;
    public GameObject pisauGame;
    public DoorS doorS;
    public Image trans;
    GameObject dragon;
    public ParticleSystem pintuPart;
    float timerC = 15f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (uiGame.activeInHierarchy)
        {
            timerC -= Time.deltaTime;
            // cekResult hides uiGame, so this timeout branch runs once and the countdown stops.
            if (timerC < 0f)
            {
                isBerhasil = false;
                cekResult();
            }
            timerT.text = timerC.ToString("0:##");
        }
    }
    void AcakMataPisau()
    {
        // Draws without replacement from the seven indices 0 to 6, so each slot gets a distinct
        // sprite; the loop needs at most seven sprites and at least as many children. Example:
        // drawing 3 first gives slot 0 sprite 3 and ke 3, leaving 0,1,2,4,5,6.
        List<int> listAcak = new List<int>(new int[] { 0, 1, 2, 3, 4, 5, 6 });
        Debug.Log(listAcak.Count);
        for (int i=0;i< stokMataPisau.Length; i++)
        {
            Debug.Log("arrt ke "+i);
            int acak = Random.Range(0,listAcak.Count);
            Debug.Log("pisau ke "+i+" dapat gambarKe "+acak);
            listMataPisau.transform.GetChild(i).GetComponent<Image>().sprite = stokMataPisau[listAcak[acak]];
            listMataPisau.transform.GetChild(i).GetComponent<DragAndDropM>().ke = listAcak[acak];
            listAcak.RemoveAt(acak);
        }
    }
    public void StartGame()
    {
        GlobalVarS.isAnimated = true;
        uiGame.SetActive(true);
        AcakMataPisau();
    }
    public void cekResult()
    {
        uiGame.SetActive(false);
        dragon = Instantiate(DragonPref, new Vector3(-24.25f, -1f, transform.position.z), Quaternion.identity);
        pintuPart.Play();
        if (isBerhasil)
        {
            // On success the player is moved 15 units up, and its Rigidbody2D stays unsimulated
            // until KelarAnimResult restores it. The dragon starts moving after 0.05 s, dragonDie
            // runs at 1 s and DelayTrans at 2 s.
            chara.transform.position = new Vector3(-7.430662f, chara.transform.position.y+15f,chara.transform.position.z);
            chara.GetComponent<Rigidbody2D>().simulated = false;
            dragon.GetComponent<DragonS>().delayNya = 0.05f;
            
            Invoke("dragonDie", 1);
            pisauGame.transform.GetChild(0).gameObject.SetActive(true);
            pisauGame.transform.GetChild(1).gameObject.SetActive(false);
            pisauGame.transform.GetChild(0).DOLocalMoveY(-8f, 0.35f).SetDelay(0.75f).SetEase(Ease.InOutBack);
            Invoke("DelayTrans", 2.0f);
        }
        else
        {
            chara.transform.position = new Vector3(-7.430662f, chara.transform.position.y, chara.transform.position.z);
            chara.transform.DOScaleX(-chara.transform.localScale.x, 0f);
            
            dragon.GetComponent<DragonS>().delayNya = 0.5f;
            chara.GetComponent<Animator>().SetTrigger("ScreamDragon");
            SoundManager.instance.PlaySFX_Player("PlayerScream");
        }
        Camera.main.transform.position = new Vector3(-10.2f, Camera.main.transform.position.y, Camera.main.transform.position.z);
        Camera.main.fieldOfView = 40f;
        Camera.main.DOFieldOfView(60f, 0.5f).SetDelay(0.45f);
        Camera.main.DOShakePosition(0.35f, 3, 25, 90);
    }
    void dragonDie()
    {
        Instantiate(DragonDiePref, dragon.transform.position, Quaternion.identity);
        SoundManager.instance.PlaySFX_Monster("Slash-Dragon");
        dragon.SetActive(false);
        Invoke("DarahSound", 0.3f);
    }
    void DarahSound()
    {
        SoundManager.instance.PlaySFX_Player("PlayerDead");
    }
    void DelayTrans()
    {
        trans.gameObject.SetActive(true);
        // One yoyo loop fades in over 1 s and back out over 1 s; KelarAnimResult runs at the 1 s
        // point, while the image is fully opaque, to reset the player and activate the door.
        trans.DOFade(1f, 1f).SetLoops(2, LoopType.Yoyo);
        Invoke("KelarAnimResult", 1f);
    }
    void KelarAnimResult()
    {
        GlobalVarS.isAnimated = false;
        chara.transform.position = new Vector3(-7.430662f, -3.2f, chara.transform.position.z);
        chara.GetComponent<Rigidbody2D>().simulated=true;
        doorS.isAktif = true;
    }
}
