/*
 * Turns keyboard keys and a single touch into PlayerS.move and jump calls, and ignores input while
 * isDead or isAnimated is set. A drag becomes left, right or none, the direction is kept while the
 * finger rests, and an upward release jumps.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchM : MonoBehaviour
{
    public GameObject pl;
    // logic input handling

    // tak disarankan untuk mengambil gerakan mouse diWIN, tak berfungsi diMOBILE
    Vector3 posAwal0, posAkhir0; // vector 0 to x
    Vector3 posAwal1, posAkhir1; // vector 1 to y
   // debugging smartphone
    public Text logT;
    //Numbering
    float speedX = 3.5f;
    float limitX = 0.035f;
    float jumpPow = 450f;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalVarS.isDead == false && GlobalVarS.isAnimated == false)
        {
            fungsiKeyboard();

            fungsiTouch();
        }

    }
    void fungsiKeyboard()
    {
        // D and A are checked separately, so holding both calls move twice and A's negative speed
        // wins.
        if (Input.GetKey(KeyCode.D))// kalau pencet
        {
            pl.GetComponent<PlayerS>().move(speedX);
        }
        if (Input.GetKey(KeyCode.A))
        {
            pl.GetComponent<PlayerS>().move(-speedX);
        }
        if (Input.GetKeyDown(KeyCode.Space)) //keydown = sekali pencet, keyUp = lepas, GetKey Ketika Tahan
        {
            pl.GetComponent<PlayerS>().jump(jumpPow);
        }
    }

    void fungsiTouch()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                posAwal0 = touch.position;
                posAkhir0 = touch.position;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                posAkhir0 = touch.position;
                // Beyond limitX the end x is clamped to the start plus or minus limitX, and
                // otherwise it resets to the start, so only its sign is used. For example, a
                // 40-pixel drag to the right becomes start+0.035 and moves right.
                if (posAkhir0.x > posAwal0.x + limitX)
                {
                    posAkhir0 = new Vector3(posAwal0.x + limitX, posAkhir0.y, posAkhir0.z);
                }
                else if (posAkhir0.x < posAwal0.x - limitX)
                {
                    posAkhir0 = new Vector3(posAwal0.x - limitX, posAkhir0.y, posAkhir0.z);
                }
                else
                {
                    posAkhir0 = posAwal0;
                }

                if (posAkhir0.x > posAwal0.x)
                {
                    pl.GetComponent<PlayerS>().move(speedX);
                }
                else if (posAkhir0.x < posAwal0.x)
                {
                    pl.GetComponent<PlayerS>().move(-speedX);
                }
            }
            else if (touch.phase == TouchPhase.Stationary)
            {
                // Repeats the last drag direction on every frame the finger rests.
                if (posAkhir0.x > posAwal0.x || posAkhir0.x < posAwal0.x)
                {
                    if (posAkhir0.x > posAwal0.x)
                    {
                        pl.GetComponent<PlayerS>().move(speedX);
                    }
                    else if (posAkhir0.x < posAwal0.x)
                    {
                        pl.GetComponent<PlayerS>().move(-speedX);
                    }
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // Integer math: on a 1080-pixel screen, a release more than 108 pixels above the
                // start jumps. The y is the one kept by the last Moved event, which is reset
                // whenever x stayed within limitX.
                if (posAkhir0.y - posAwal0.y > Screen.height * 10 / 100)
                {
                    pl.GetComponent<PlayerS>().jump(jumpPow);
                }
            }
        }

    }
}
