using UnityEngine;

public class BackgroundSize : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {   
        // Logs the screen size in pixels once, at start.
        Debug.Log("screenX = "+Screen.width);
        Debug.Log("screenY = "+Screen.height);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
