/*
 * Plays named sounds from four inspector-filled groups through one persistent
 * SoundManager.instance. In Start, each Sound entry gets its own AudioSource on the manager
 * object, and its clip and loop are copied once. The Play methods look an entry up by exact name,
 * apply its volume and pitch, and play it; the Stop methods stop it. Because instance is set in
 * Start, other scripts' Start methods that call it in the same frame depend on script order.
 */
using UnityEngine;
[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [Range(0, 1)]
    public float volume;
    [Range(-2, 2)]
    public float pitch;
    public bool loop;

    /// <summary>
    /// Created and assigned by SoundManager.Start, not in the inspector.
    /// </summary>
    [HideInInspector]
    public AudioSource source;
}
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public Sound[] sfx_player;
    public Sound[] sfx_obj;
    public Sound[] sfx_monster;
    public Sound[] bgm;

    void Start()
    {
        // A second manager, such as one in a scene loaded later, destroys its own object, so the
        // first one and its audio sources keep playing across scene loads.
        if (instance != null)
        {
           Destroy(this.gameObject);

        }
        else
        {
            instance = this;
           DontDestroyOnLoad(this.gameObject);
        }

        //sfx ==========================
        foreach (Sound s in sfx_player)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
        }
        //sfx ==========================
        foreach (Sound s in sfx_obj)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
        }
        //sfx ==========================
        foreach (Sound s in sfx_monster)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
        }



        //bgm ============================
        foreach (Sound s in bgm)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
        }
    }

    //sfx  Player  ==========================================
    public void PlaySFX_Player(string sound)
    {
        // Array.Find returns the first entry with this exact name, or null when none matches, in
        // which case the next line throws. AudioSource.Play restarts a sound that is already
        // playing.
        Sound s = System.Array.Find(sfx_player, item => item.name == sound);
        s.source.volume = s.volume;
        s.source.pitch = s.pitch;
        s.source.Play();
    }

    public void StopSFX_Player(string sound)
    {
        Sound s = System.Array.Find(sfx_player, item => item.name == sound);
        s.source.Stop();
    }


    //sfx  Object  ==========================================
    public void PlaySFX_Obj(string sound)
    {
        Sound s = System.Array.Find(sfx_obj, item => item.name == sound);
        s.source.volume = s.volume;
        s.source.pitch = s.pitch;
        s.source.Play();
    }

    public void StopSFX_Obj(string sound)
    {
        Sound s = System.Array.Find(sfx_obj, item => item.name == sound);
        s.source.Stop();

    }


    //sfx  Monster  ==========================================
    public void PlaySFX_Monster(string sound)
    {
        Sound s = System.Array.Find(sfx_monster, item => item.name == sound);
        s.source.volume = s.volume;
        s.source.pitch = s.pitch;
        s.source.Play();
    }

    public void StopSFX_Moster(string sound)
    {
        Sound s = System.Array.Find(sfx_monster, item => item.name == sound);
        s.source.Stop();

    }

    //bgm ==========================================
    public void PlayBGM(string sound)
    {
        // Background tracks use the same lookup; a looping track keeps playing until Stop_BGM is
        // called with its name.
        Sound s = System.Array.Find(bgm, item => item.name == sound);
        s.source.volume = s.volume;
        s.source.pitch = s.pitch;
        s.source.Play();
    }

    public void Stop_BGM(string sound)
    {
        Sound s = System.Array.Find(bgm, item => item.name == sound);
        s.source.Stop();
    }



}
