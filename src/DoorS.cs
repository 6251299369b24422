/*
 * Exit trigger for a scene. When a collider tagged Player enters while isAktif is true, it stops
 * and then starts the SoundManager sounds named in the inspector and loads sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DoorS : MonoBehaviour
{
    [Header("Next Scene")]
    public string sceneName = string.Empty;
    // kondisi yg Do ini harus on or off
    public bool isAktif = true;

    [Header("Stop Sound")]
    public string StopBMG = string.Empty;
    public string StopMonster = string.Empty;
    public string StopMonster2 = string.Empty;
    public string StopOBJ = string.Empty;

    [Header("Play Sound")]
    public string PlayBMG = string.Empty;
    public string PlayMonster = string.Empty;
    public string PlayOBJ = string.Empty;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {   
        if(other.CompareTag("Player") && isAktif)
        {
            // Each sound field is optional, and a null or empty name skips its call. Stops run
            // before plays, so one door can stop one BGM and start another.
            if(!string.IsNullOrEmpty(StopBMG))
            {
                SoundManager.instance.Stop_BGM(StopBMG);
            }
            if(!string.IsNullOrEmpty(StopMonster))
            {
                SoundManager.instance.StopSFX_Moster(StopMonster);
            }
            if (!string.IsNullOrEmpty(StopMonster2))
            {
                SoundManager.instance.StopSFX_Moster(StopMonster2);
            }
            if (!string.IsNullOrEmpty(StopOBJ))
            {
                SoundManager.instance.StopSFX_Obj(StopOBJ);
            }

            // play
            if(!string.IsNullOrEmpty(PlayBMG)){
                SoundManager.instance.PlayBGM(PlayBMG);
            }
            if (!string.IsNullOrEmpty(PlayMonster))
            {
                SoundManager.instance.PlaySFX_Monster(PlayMonster);
            }
            if (!string.IsNullOrEmpty(PlayOBJ))
            {
                SoundManager.instance.PlaySFX_Obj(PlayOBJ);
            }


             // The load comes after all the sound calls in the same trigger. sceneName must name a
             // scene in the build settings.
             SceneManager.LoadScene(sceneName);
        }
       
    }
}
