using UnityEngine;
using UnityEngine.SceneManagement;
public class Scenes_Countinue : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Any click swaps the "Amb" BGM for "Credit" and opens the credits scene.
        if (Input.GetMouseButtonDown(0))
        {
            SoundManager.instance.Stop_BGM("Amb");
            SoundManager.instance.PlayBGM("Credit");
            SceneManager.LoadScene("scenesCredit");

        }
    }
}
