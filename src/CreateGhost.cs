/*
 * On start, spawns one ghost at (-30, 2.1, 0) and hands it delayNya, the time GhostS waits before
 * it starts chasing the player; the default is 7 seconds.
 */
using UnityEngine;

public class CreateGhost : MonoBehaviour
{
    [Header("Obj")]
    public GameObject ghostPref;
    GameObject ghost;
    public float delayNya=7f;
    // Start is called before the first frame update
    void Start()
    {
        createGhost();
    }

    void createGhost()
    {
        ghost = Instantiate(ghostPref, new Vector3(-30f, 2.1f, 0), Quaternion.identity);
        ghost.GetComponent<GhostS>().delayNya = delayNya;
    }
}
