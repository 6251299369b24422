// Stand-in for the Unity engine's UI (Image, Text, Button), scene management and event triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { BeginDrag, Drag, EndDrag }

    // Calls what the scene hooked to each event; the host fires them.
    public class EventTrigger : MonoBehaviour
    {
        public readonly Dictionary<EventTriggerType, Action> triggers = new Dictionary<EventTriggerType, Action>();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    // The host registers its build list; a load takes effect at the end of the frame.
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        static Scene active;
        static int pending = -1;

        public static void Register(string name, Action build) => buildList.Add((name, build));

        internal static void Clear()
        {
            buildList.Clear();
            active = new Scene();
            pending = -1;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            int i = buildList.FindIndex(s => s.name == sceneName);
            if (i < 0) Debug.LogError("Scene '" + sceneName + "' is not in the build list");
            else pending = i;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Count) Debug.LogError("Scene " + sceneBuildIndex + " is not in the build list");
            else pending = sceneBuildIndex;
        }

        // Destroys every object not kept by DontDestroyOnLoad, then builds the scene.
        internal static void Apply()
        {
            if (pending < 0) return;
            foreach (var g in GameObject.all.Where(g => g.transform.parent is null && !g.kept).ToList()) Engine.Kill(g);
            active = new Scene { name = buildList[pending].name, buildIndex = pending };
            pending = -1;
            Engine.Output("scene: " + active.name);
            buildList[active.buildIndex].build();
        }
    }
}
