/*
 * Loads sceneName DelayScene seconds after start. Leaving scenes12 or scenesAfterIntro first stops
 * the monster sound Amb; every other scene loads directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesChange : MonoBehaviour
{
    public string sceneName;
    public float DelayScene;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("DelayScenes", DelayScene);
    }

    void DelayScenes()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "scenes12" || currentScene.name== "scenesAfterIntro")
        {
            SoundManager.instance.StopSFX_Moster("Amb");
            SceneManager.LoadScene(sceneName);
        }
        else
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
