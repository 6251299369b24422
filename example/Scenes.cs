// The host's build list: each scene's objects, built in code as Unity would load them from the scene
// file, and Clip, which stands in for the animation clips whose events call into the scripts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// From when `plays` holds, calls each event at its time; a looping clip goes round while it holds.
public class Clip : MonoBehaviour
{
    public Func<bool> plays = () => true;
    public float length;
    public bool loop;
    readonly List<(float at, Action call)> events = new List<(float, Action)>();
    float t = -1;

    public Clip At(float at, Action call)
    {
        events.Add((at, call));
        return this;
    }

    void Update()
    {
        if (t >= length && !loop || (t < 0 || loop) && !plays())
        {
            if (loop) t = -1;
            return;
        }
        float from = Math.Max(t, 0);
        t = from + Time.deltaTime;
        foreach (var e in events)
            if (e.at - 0.001f > from && e.at - 0.001f <= t) e.call();
        if (loop && t >= length - 0.001f) t -= length;
    }
}

public static class Scenes
{
    const int groundLayer = 8;

    public static void Register()
    {
        SceneManager.Register("scenesIntro", Intro);
        SceneManager.Register("scenesAfterIntro", () => Change("scenes01"));
        SceneManager.Register("scenes01", Scene01);
        SceneManager.Register("scenes03", Scene03);
        SceneManager.Register("scenes05", Scene05);
        SceneManager.Register("scenes08", Scene08);
        SceneManager.Register("scenes12", () => Change("scenesContinue"));
        SceneManager.Register("scenesContinue", () => { Sounds(); Make("Continue", 0, 0).AddComponent<Scenes_Countinue>(); });
        SceneManager.Register("scenesCredit", Credit);
        SceneManager.Register("scenesTween", Tween);
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static GameObject Box(GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    static Clip Clip(GameObject g, float length, Func<bool> plays = null)
    {
        var clip = g.AddComponent<Clip>();
        clip.length = length;
        clip.plays = plays ?? clip.plays;
        return clip;
    }

    static Sound S(string name, float length, bool loop = false) =>
        new Sound { name = name, clip = new AudioClip { name = name, length = length }, volume = 1, pitch = 1, loop = loop };

    // Every scene holds one; the first one made lives on across loads.
    static void Sounds()
    {
        var sm = Make("SoundManager", 0, 0).AddComponent<SoundManager>();
        sm.sfx_player = new[] { S("PlayerJump", 0.4f), S("PlayerWalk", 0.3f), S("PlayerWalk2", 0.3f), S("PlayerDead", 1.5f), S("PlayerScream", 1.5f) };
        sm.sfx_obj = new[] { S("TreeMorph", 1.5f), S("Intro", 5), S("Dreamz", 4), S("Batu", 3, true) };
        sm.sfx_monster = new[] { S("Hai", 2), S("Kunti2", 3, true), S("Slash-Dragon", 1), S("Amb", 8, true) };
        sm.bgm = new[] { S("Amb", 8, true), S("Credit", 20, true) };
    }

    static void Ground(float from, float to, float top) =>
        Box(Make("Ground", (from + to) / 2, top - 0.5f), to - from, 1, false).layer = groundLayer;

    // A level: sounds, the player with feet and click area, its controller, the camera and GlobalVarS.
    static GameObject Level(float x, float groundTop, float xMin, float xMax, float cameraMin, float cameraMax)
    {
        Sounds();
        var player = Box(Make("Player", x, groundTop + 0.5f), 0.5f, 1, false);
        player.tag = "Player";
        player.transform.localScale = new Vector3(0.09f, 0.09f, 1);
        player.AddComponent<Rigidbody2D>();
        var anim = player.AddComponent<Animator>();
        var ps = player.AddComponent<PlayerS>();
        ps.LandLayer = 1 << groundLayer;
        ps.Xmin = xMin;
        ps.Xmax = xMax;
        ps.DiePref = Engine.Prefab("DiePref");
        ps.DiePref.AddComponent<DiePrefS>().explos = Make("Explosion", 0, 0, ps.DiePref);
        Make("Feet", 0, -0.5f, player).AddComponent<GroundCheckS>();
        Box(Make("ClickArea", 0, 0, player), 2, 1.5f, true).tag = "PAreaClick";
        // The walk clip: a step each 0.3 s while on the ground and moving.
        Clip(player, 0.6f, () => anim.GetBool("Grounded") && anim.GetFloat("Speed") > 0.1f).At(0.3f, ps.WalkSFX).At(0.6f, ps.WalkSFX).loop = true;
        Make("Controller", 0, 0).AddComponent<TouchM>().pl = player;
        var cam = Make("Main Camera", Mathf.Clamp(x, cameraMin, cameraMax), 0);
        cam.transform.localPosition.z = -10;
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        var follow = cam.AddComponent<CameraFollow>();
        follow.target = player.transform;
        follow.limitXMin = cameraMin;
        follow.limitXMax = cameraMax;
        follow.limitYMin = -1;
        follow.limitYMax = 1;
        Make("GlobalVar", 0, 0).AddComponent<GlobalVarS>();
        return player;
    }

    static DoorS Door(float x, float y, string scene, bool open = false)
    {
        var door = Box(Make("Door", x, y), 1, 2, true).AddComponent<DoorS>();
        door.sceneName = scene;
        door.isAktif = open;
        return door;
    }

    // A monster that kills the player it touches.
    static GameObject Monster(string name, float width, float height)
    {
        var g = Box(Engine.Prefab(name), width, height, true);
        g.AddComponent<KillPlayerByTrigger>();
        return g;
    }

    static GameObject Dragon()
    {
        var dragon = Monster("Dragon", 3, 5);
        dragon.AddComponent<DragonS>();
        return dragon;
    }

    static GameObject Ghost()
    {
        var ghost = Monster("Ghost", 1, 1.5f);
        ghost.AddComponent<GhostS>();
        Make("GhostSprite", 0, 0, ghost).AddComponent<Animator>();
        return ghost;
    }

    static void Intro()
    {
        Sounds();
        var intro = Make("Intro", 0, 0).AddComponent<ChangeScene>();
        intro.sceneName = "scenesAfterIntro";
        Clip(intro.gameObject, 4.5f).At(0.5f, intro.Startsound).At(2, intro.StartsoundDreamz).At(4.5f, intro.Change);
        Make("Background", 0, 0).AddComponent<BackgroundSize>();
    }

    static void Change(string scene)
    {
        Sounds();
        var change = Make("ScenesChange", 0, 0).AddComponent<ScenesChange>();
        change.sceneName = scene;
        change.DelayScene = 2;
    }

    static void Scene01()
    {
        Level(-8, -2.6f, -12, 12, -8, 8);
        Ground(-14, 14, -2.6f);
        Box(Make("SoundZone", -4, -2), 1, 3, true).AddComponent<TriggerSoundS>();
        var door = Door(6, -2.1f, "scenes03");
        door.PlayOBJ = "Batu";
        var tree = Box(Make("Tree", 1.5f, -1.6f), 1.5f, 3, true);
        var anim = tree.AddComponent<Animator>();
        var change = tree.AddComponent<ChangeObject>();
        change.doorS = door;
        change.pohon = tree;
        change.DragonPref = Dragon();
        // The morph clip, played by the Animator bool rubah, ends in the dragon.
        Clip(tree, 1.5f, () => anim.GetBool("rubah")).At(1.5f, change.ChangeToDragon);
    }

    static void Scene03()
    {
        Level(0, -2.6f, -20, 14, -16, 10);
        Ground(-22, 4, -2.6f);
        Ground(6.5f, 16, -2.6f);
        Ground(3, 14, -15);
        Box(Make("Spikes", -5, -2.3f), 1, 0.6f, true).AddComponent<KillPlayerByTrigger>();
        Make("CreateGhost", 0, 0).AddComponent<CreateGhost>().ghostPref = Ghost();
        Door(11, -2.1f, "scenes05", true).StopOBJ = "Batu";
    }

    static void Scene05()
    {
        var player = Level(-7.43f, -3.7f, -12, 6, -11, 2);
        Ground(-30, 10, -3.7f);
        var game = Make("GameS5", 0, 0).AddComponent<GameS5>();
        Box(Make("BladeMachine", -5, -2.7f), 1.5f, 2, true).AddComponent<AktifGameS5>().gameS5 = game;
        game.chara = player;
        game.uiGame = Make("PuzzleUI", 0, 0);
        game.uiGame.SetActive(false);
        game.listMataPisau = Make("Blades", 0, 0, game.uiGame);
        game.stokMataPisau = new Sprite[7];
        for (int i = 0; i < 7; i++)
        {
            game.stokMataPisau[i] = new Sprite { name = "Blade" + i };
            var slot = Make("Slot" + i, 240 + 100 * i, 960, game.listMataPisau);
            slot.AddComponent<Image>();
            var dd = slot.AddComponent<DragAndDropM>();
            dd.gameS5 = game;
            dd.listP = game.listMataPisau;
            var trigger = slot.AddComponent<EventTrigger>().triggers;
            trigger[EventTriggerType.BeginDrag] = dd.BeginDrag;
            trigger[EventTriggerType.Drag] = dd.Drag;
            trigger[EventTriggerType.EndDrag] = dd.Drop;
        }
        var icon = Make("Icon", 540, 1400, game.uiGame);
        icon.tag = "IconDD";
        icon.AddComponent<Image>().enabled = false;
        game.timerT = Make("Timer", 540, 1700, game.uiGame).AddComponent<Text>();
        Make("Done", 540, 300, game.uiGame).AddComponent<Button>().onClick = game.cekResult;
        game.trans = Make("Fade", 540, 960).AddComponent<Image>();
        game.trans.color = new Color(0, 0, 0, 0);
        game.trans.gameObject.SetActive(false);
        game.pisauGame = Make("BladeTrap", -7.43f, 5);
        Make("FallingBlade", 0, 4, game.pisauGame).SetActive(false);
        Make("HangingBlade", 0, 4, game.pisauGame);
        game.DragonPref = Dragon();
        game.DragonDiePref = Engine.Prefab("DeadDragon");
        game.doorS = Door(3, -3.2f, "scenes08");
        game.pintuPart = Make("DoorParticles", 3, -3.2f).AddComponent<ParticleSystem>();
    }

    static void Scene08()
    {
        var player = Level(-8, -4.53f, -12, 12, -8, 8);
        Ground(-14, 14, -4.53f);
        Box(Make("Gate", -3, -3.5f), 2, 2.5f, true).AddComponent<BukaGerbangS>().pindahKeScene = "scenes12";
        var tomb = Box(Make("Tomb", 6.5f, -3.8f), 1.5f, 1.5f, true).AddComponent<TombS>();
        tomb.Chara = player;
        tomb.ghostPref = Ghost();
        tomb.asap = Make("Smoke", 0, 0.5f, tomb.gameObject).AddComponent<ParticleSystem>();
        tomb.doorS = Door(10, -3.5f, "scenes12");
        tomb.doorS.StopMonster = "Kunti2";
        tomb.doorS.StopMonster2 = "Hai";
        tomb.doorS.PlayMonster = "Amb";
        Box(Make("TombZone", 5.5f, -3.8f), 3, 2, true).AddComponent<AktivClickGhost>().tombS = tomb;
    }

    static void Credit()
    {
        Sounds();
        var credit = Make("Credits", 0, 0).AddComponent<CreditS>();
        Clip(credit.gameObject, 5).At(5, credit.kelarAnim);
    }

    static void Tween()
    {
        Sounds();
        var basics = Make("Basics", 0, 0).AddComponent<Basics>();
        basics.cubeA = Make("CubeA", -2, 0).transform;
        basics.cubeB = Make("CubeB", 2, 0).transform;
        Make("Sequences", 0, 0).AddComponent<Sequences>().target = Make("Target", -4, -2).transform;
    }
}
