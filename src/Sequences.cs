using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        var s = DOTween.Sequence();

        //naik UP
        s.Append(target.DOMoveY(2f, 1f)); //kontrol tween mana (menunggu), append = tambah

        //ikuti Succesion mau buat set2x berikutnya (Join = gabung)
        s.Join(target.DORotate(new Vector3(0, 135, 0), 1f)); 

        //turun gepeng
        s.Append(target.DOScaleY(0.2f, 1f));

        // jalan X , insert = tambah, 
        s.Insert( 0, target.DOMoveX(4f, s.Duration()).SetRelative()); //insert index ke0, durasi mengikuti index yang lain

        //Loop looping //-1 loop terus
        s.SetLoops(4, LoopType.Yoyo);

    }

}
