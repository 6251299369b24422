// The host that plays Unity's part: it builds the scenes, runs the frames and feeds the commands typed
// on standard input to the engine stand-in.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : null);
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    // Clears the engine, registers the build list and loads the scene (else the first).
    public static void Start(string scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        GlobalVarS.setAwal();
        Screen.width = 1080;
        Screen.height = 1920;
        Scenes.Register();
        if (scene == null) SceneManager.LoadScene(0);
        else SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "wait": Frames(float.Parse(w[1])); break;
                case "key": Key(Enum.Parse<KeyCode>(w[1]), w.Length > 2 ? float.Parse(w[2]) : 0); break;
                case "click": Click(w.Length > 1 ? w[1] : null); break;
                case "touch": Touch(w); break;
                case "drag": Drag(w[1], float.Parse(w[2]), float.Parse(w[3])); break;
                case "show": Show(); break;
                default: Engine.Output("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Engine.Output("bad command: " + line);
        }
    }

    static void Frames(float seconds)
    {
        for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0; i--) Engine.Frame();
    }

    static void Key(KeyCode key, float seconds)
    {
        Input.held.Add(key);
        Input.down.Add(key);
        Frames(seconds);
        Input.held.Remove(key);
    }

    static GameObject Find(string name)
    {
        var g = GameObject.Find(name);
        if (g == null) Engine.Output("no active object " + name);
        return g;
    }

    // The left button for one frame; on a world object OnMouseDown, on a UI button its onClick.
    static void Click(string name)
    {
        var g = name == null ? null : Find(name);
        if (name != null && g == null) return;
        Input.mouseHeld = Input.mouseDown = true;
        var button = g?.GetComponent<Button>();
        Engine.Frame(g == null ? null : button != null ? button.onClick : () => g.SendMessage("OnMouseDown"));
    }

    // One finger per X Y pair, all in the same phase, for one frame.
    static void Touch(string[] w)
    {
        var phase = Enum.Parse<TouchPhase>(w[1]);
        Input.touches = Enumerable.Range(0, (w.Length - 2) / 2)
            .Select(i => new UnityEngine.Touch { phase = phase, position = new Vector2(float.Parse(w[2 + 2 * i]), float.Parse(w[3 + 2 * i])) }).ToArray();
        if (Input.touches.Length == 0) throw new FormatException();
        Engine.Frame();
    }

    // As the slot's event trigger would: BeginDrag, Drag with the mouse at (x, y), then the drop.
    static void Drag(string name, float x, float y)
    {
        var g = Find(name);
        var trigger = g?.GetComponent<EventTrigger>();
        if (g != null && trigger == null) Engine.Output(name + " is not a slot");
        if (trigger == null) return;
        Engine.Frame(() =>
        {
            trigger.triggers[EventTriggerType.BeginDrag]();
            Input.mousePosition = new Vector3(x, y);
            trigger.triggers[EventTriggerType.Drag]();
            trigger.triggers[EventTriggerType.EndDrag]();
        });
    }

    static void Show()
    {
        Engine.Output("scene " + SceneManager.GetActiveScene().name + ", isAnimated " + GlobalVarS.isAnimated + ", isDead " + GlobalVarS.isDead);
        var playing = SoundManager.instance == null ? new string[0]
            : SoundManager.instance.gameObject.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
        Engine.Output("sounds playing: " + string.Join(", ", playing));
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            var g = t.gameObject;
            var s = "  " + g.name + " " + t.position;
            if (t.eulerAngles.magnitude > 0) s += " rotation " + t.eulerAngles;
            if (g.GetComponent<PlayerS>() != null)
                s += " velocity " + g.GetComponent<Rigidbody2D>().velocity + " facing " + (t.localScale.x < 0 ? "left" : "right");
            else if ((t.localScale - Vector3.one).magnitude > 0) s += " scale " + t.localScale;
            if (g.GetComponent<Camera>() is Camera c) s += " fieldOfView " + c.fieldOfView;
            if (g.GetComponent<Text>() is Text x) s += " text " + x.text;
            if (g.GetComponent<DragAndDropM>() is DragAndDropM d) s += " ke " + d.ke;
            Engine.Output(s);
        }
    }
}
