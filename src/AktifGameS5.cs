using UnityEngine;
using DG.Tweening;
public class AktifGameS5 : MonoBehaviour
{
    public GameS5 gameS5;
    bool isClicked;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        // Only the first click starts the blade puzzle; later clicks are ignored.
        if (isClicked == false)
        {
            isClicked = true;
            Debug.Log("click");
            gameS5.StartGame();

        }
    }
}
