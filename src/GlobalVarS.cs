using UnityEngine;

public class GlobalVarS : MonoBehaviour
{
    //agar gampang call , buat static
    public static GlobalVarS instance;
    //agar gampang akses tanpa panggil lewat player dan camera
    public static bool isAnimated;
    /// <summary>
    /// Set by the player on a fast fall; death happens on the next grounded frame.
    /// </summary>
    public static bool isDead;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }
    /// <summary>
    /// Statics survive scene reloads, so PlayerS calls this at Start to clear both flags.
    /// </summary>
    public static void setAwal()
    {
        isAnimated = false;
        isDead = false;
    }
}
