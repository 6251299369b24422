/*
 * Death effect spawned by PlayerS.Die. It plays the death sound, hides explos after 1 s, and after
 * 2.5 s stops the looping sounds of specific scenes and reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DiePrefS : MonoBehaviour
{
    public GameObject explos;
    // Start is called before the first frame update
    void Start()
    {
        SoundManager.instance.PlaySFX_Player("PlayerDead");
        // Invoke finds these methods by name, so renaming explose or delayLevel quietly stops the
        // timers.
        Invoke("explose", 1f);
        Invoke("delayLevel", 2.5f);
    }

    void explose(){
        explos.SetActive(false);
    }

    void delayLevel(){ //ulang load si function sekarang

        Scene cekScene = SceneManager.GetActiveScene();
        if(cekScene.name == "scenes03")
        {
            SoundManager.instance.StopSFX_Obj("Batu");
        }
        else
        {
            if(cekScene.name == "scenes08")
            {
                SoundManager.instance.StopSFX_Moster("Kunti2");
                SoundManager.instance.StopSFX_Moster("Hai");
            }
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        
    }

}
