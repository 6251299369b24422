/*
 * Plays scenes01 and the intro that leads into it, checking keyboard and touch movement, the jump
 * count, the x limits, the camera, the Tree that becomes a Dragon, the door and the sound zone.
 * Touch commands carry a phase and a screen position; the extra pair of numbers is what
 * TwoFingersAreIgnored adds. Tests read the Player through its tag, its Rigidbody2D velocity, the
 * sign of localScale.x for which way it faces, and the printed sound and scene lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene01Tests : HostTest
{
    [Fact]
    public void KeysWalkAndJump()
    {
        Play("scenes01", "key D 1");
        var rb = Player.GetComponent<Rigidbody2D>();
        // Walking right gives a speed of exactly 3.5 and a positive x scale; a tenth of a second
        // on A flips the scale.
        Assert.Equal(3.5f, rb.velocity.x);
        Assert.InRange(Player.transform.position.x, -4.8f, -4.4f);
        Assert.True(Player.transform.localScale.x > 0);
        Assert.Contains("sound: play PlayerWalk", log);
        Run("key A 0.1");
        Assert.True(Player.transform.localScale.x < 0);
        Run("wait 1", "key Space", "wait 0.2", "key Space");
        Assert.Equal(2, Count("sound: play PlayerJump"));
    }

    [Fact]
    public void JumpsStopAtTheSecondAndXStaysInItsLimits()
    {
        // A third press 0.4 seconds into the air adds no jump; after two seconds a new press jumps
        // again, making three.
        Play("scenes01", "key Space", "wait 0.2", "key Space", "wait 0.2", "key Space");
        Assert.Equal(2, Count("sound: play PlayerJump"));
        Run("wait 2", "key Space");
        Assert.Equal(3, Count("sound: play PlayerJump"));
        Run("wait 2", "key A 3");
        // Three seconds left stop at exactly -12; with TypeGround set by hand, twenty seconds
        // right stop at exactly 12 and the walk clip becomes PlayerWalk2.
        Assert.Equal(-12, Player.transform.position.x);
        Player.GetComponent<PlayerS>().TypeGround = true;
        Run("key D 20");
        Assert.Equal(12, Player.transform.position.x);
        Assert.Contains("sound: play PlayerWalk2", log);
    }

    [Fact]
    public void TouchDragsMoveAndASwipeUpJumps()
    {
        // A drag of 100 pixels right sets a speed of 3.5 that stationary frames keep; lifting the
        // finger after a sideways drag is no jump.
        Play("scenes01", "wait 0.1", "touch Began 500 800", "touch Moved 600 800");
        Assert.Equal(3.5f, Player.GetComponent<Rigidbody2D>().velocity.x);
        Run("touch Stationary 600 800", "touch Stationary 600 800");
        Assert.Equal(3.5f, Player.GetComponent<Rigidbody2D>().velocity.x);
        Run("touch Ended 600 800");
        Assert.DoesNotContain("sound: play PlayerJump", log);
        // A drag 300 pixels up and 100 left gives a left speed past -3 and a jump.
        Run("wait 1", "touch Began 500 800", "touch Moved 400 1100", "touch Ended 400 1100");
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.x < -3);
        Assert.Contains("sound: play PlayerJump", log);
    }

    [Fact]
    public void TwoFingersAreIgnored()
    {
        Play("scenes01", "wait 0.1", "touch Began 500 800 100 100", "touch Moved 600 1100 100 100", "touch Ended 600 1100 100 100");
        Assert.Equal(0, Player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.DoesNotContain("sound: play PlayerJump", log);
    }

    [Fact]
    public void TheCameraFollowsWithinItsLimits()
    {
        Play("scenes01", "key D 2");
        // The camera trails the player by up to one unit, then stops at x 8 with y 0 however far
        // the player walks.
        Assert.InRange(Camera.main.transform.position.x - Player.transform.position.x, -1, 0);
        Run("key D 6");
        Assert.Equal(8, Camera.main.transform.position.x);
        Assert.Equal(0, Camera.main.transform.position.y);
    }

    [Fact]
    public void TheTreeClickedInRangeBecomesADragonThatKillsThePlayer()
    {
        // A click on Tree before the walk prints no click line.
        Play("scenes01", "click Tree", "key D 2.6");
        Assert.DoesNotContain("click", log);
        Run("wait 1", "click Tree", "wait 0.3");
        Assert.Contains("sound: play TreeMorph", log);
        Assert.Contains("sound: play PlayerScream", log);
        // The counted click puts the player at x -1 facing left, narrows the view to 40 and
        // activates the door.
        Assert.Equal(-1, Player.transform.position.x, 2);
        Assert.True(Player.transform.localScale.x < 0);
        Assert.Equal(40, Camera.main.fieldOfView);
        Assert.True(GameObject.Find("Door").GetComponent<DoorS>().isAktif);
        Run("wait 1.3");
        Assert.Null(GameObject.Find("Tree"));
        // By 1.3 seconds the tree is gone, the dragon stands at x -10.5 and the view is back to
        // 60; the dragon holds still 2.9 more seconds, then the player dies and the level reloads
        // within three seconds.
        Assert.Equal(-10.5f, At("Dragon(Clone)").x);
        Assert.Equal(60, Camera.main.fieldOfView);
        Run("wait 2.9");
        Assert.Equal(-10.5f, At("Dragon(Clone)").x);
        Run("wait 1.5");
        Assert.Contains("Die", log);
        Assert.NotNull(GameObject.Find("DiePref(Clone)"));
        Run("wait 3");
        Assert.Equal(2, Count("scene: scenes01"));
    }

    [Fact]
    public void TheDoorOpensOnlyOnceTheTreeIsClicked()
    {
        Play("scenes01", "key D 6");
        Assert.Equal("scenes01", Scene);
        // Six seconds right keep scenes01 active; only after the tree click does key D 2 reach
        // scenes03, with Batu played just before the load.
        Run("key A 3", "wait 1", "click Tree", "wait 1.5", "key D 2");
        Assert.Equal(new[] { "scene: scenes01", "sound: play Hai", "sound: play TreeMorph", "sound: play PlayerScream", "sound: play Batu", "scene: scenes03" },
            Heard);
    }

    [Fact]
    public void TheSoundZonePlaysHaiOnTheFirstEntryOrOnEachWhenItLoops()
    {
        // Walking across SoundZone three times plays Hai once; with isTriggerLoop set, two more
        // walks play it twice more.
        Play("scenes01", "key D 2", "key A 2", "key D 2");
        Assert.Equal(1, Count("sound: play Hai"));
        GameObject.Find("SoundZone").GetComponent<TriggerSoundS>().isTriggerLoop = true;
        Run("key A 2", "key D 2");
        Assert.Equal(3, Count("sound: play Hai"));
    }

    [Fact]
    public void TheIntroPlaysItsSoundsAndOneSoundManagerLivesOn()
    {
        // A null scene starts from the intro, which prints the screen size as 1080 by 1920.
        Play(null, "wait 4.6");
        Assert.Equal(new[] { "screenX = 1080", "screenY = 1920" }, log.Where(l => l.StartsWith("screen")));
        var manager = SoundManager.instance;
        Run("wait 2.1");
        Assert.Equal(new[] { "scene: scenesIntro", "sound: play Intro", "sound: play Dreamz", "sound: stop Intro", "sound: stop Dreamz",
            "sound: play Amb", "scene: scenesAfterIntro", "scene: scenes01" }, Heard);
        Run("wait 0.1");
        Assert.Same(manager, SoundManager.instance);
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
        // The surviving manager's first bgm source, Amb, is still playing in scenes01.
        Assert.True(manager.bgm[0].source.isPlaying);
    }
}
