// Stand-in for the Unity engine's Camera, Animator, audio, ParticleSystem, Sprite and inspector
// attributes. AudioSource stands in for the speaker: it prints each clip it starts or stops.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => GameObject.all.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    // Keeps the parameters set on it; a trigger stays set.
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1, pitch = 1;
        [NonSerialized] float end = -1;

        // A clip that does not loop ends after its length.
        public bool isPlaying => end >= 0 && (loop || Time.time < end);

        public void Play()
        {
            end = Time.time + clip.length;
            Engine.Output("sound: play " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Engine.Output("sound: stop " + clip.name);
            end = -1;
        }
    }

    public class ParticleSystem : Component
    {
        public float time;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Sprite : Object
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute
    {
    }
}
