/*
 * Implements one slot of a drag-to-swap puzzle. Each slot holds in ke the index of the GameS5
 * sprite it shows, and dragging shows a shared icon, found by the tag IconDD, under the mouse.
 * Dropping swaps sprite and ke with every child of listP whose position lies within 50 units of
 * the icon. After each drop, GameS5.isBerhasil is true only if every child i of listP holds ke ==
 * i.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDropM : MonoBehaviour
{
    Image iconPref;
    public GameS5 gameS5;
    public GameObject listP;
    public int ke;
    // Start is called before the first frame update
    void Start()
    {
        iconPref=GameObject.FindGameObjectWithTag("IconDD").GetComponent<Image>();
    }

    public void BeginDrag()
    {
        iconPref.sprite = gameS5.stokMataPisau[ke];
    }
    public void Drag()
    {
        iconPref.enabled = true;
        iconPref.transform.position = Input.mousePosition;
       
    }
   public void Drop()
    {
        // Example: children hold ke 1,0,2; dragging child 0 onto child 1 swaps them to 0,1,2, and
        // the check below passes. A drop near this slot itself swaps it with itself and changes
        // nothing.
        for (int i = 0; i < listP.transform.childCount; i++)
        {
            float dist = Vector3.Distance(listP.transform.GetChild(i).position, iconPref.transform.position);
            if (dist < 50)
            {
                Debug.Log("ganti" + i);
                GetComponent<Image>().sprite = listP.transform.GetChild(i).GetComponent<Image>().sprite;
                int simpan=GetComponent<DragAndDropM>().ke ;
                GetComponent<DragAndDropM>().ke = listP.transform.GetChild(i).GetComponent<DragAndDropM>().ke;

                listP.transform.GetChild(i).GetComponent<Image>().sprite=iconPref.sprite;
                listP.transform.GetChild(i).GetComponent<DragAndDropM>().ke = simpan;
            }
        }
        int cek = 0;
        for (int i = 0; i < listP.transform.childCount; i++)
        {
            if (listP.transform.GetChild(i).GetComponent<DragAndDropM>().ke == i)
            {
                cek++;
            }
        }

        if (cek == listP.transform.childCount)
        {
            Debug.Log("BErhasil: " + cek);
            gameS5.isBerhasil = true;
        }
        else
        {
            gameS5.isBerhasil = false;
        }
        iconPref.enabled = false;
    }
}
