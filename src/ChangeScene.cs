/*
 * Scene-change and sound helpers: Change stops the Intro and Dreamz object sounds, starts the Amb
 * background track and then loads sceneName, while Startsound and StartsoundDreamz only play a
 * sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChangeScene : MonoBehaviour
{
    public string sceneName;

    public void Change()
    {
        SoundManager.instance.StopSFX_Obj("Intro");
        SoundManager.instance.StopSFX_Obj("Dreamz");
        SoundManager.instance.PlayBGM("Amb");
        SceneManager.LoadScene(sceneName);
    }
    public void Startsound()
    {
        SoundManager.instance.PlaySFX_Obj("Intro");
    }

    public void StartsoundDreamz()
    {
        SoundManager.instance.PlaySFX_Obj("Dreamz");
    }



}
