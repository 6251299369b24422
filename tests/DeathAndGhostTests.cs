/*
 * Drives scenes03 and scenes08 through the host's commands and checks deaths, the ghosts, the
 * tomb, the gate, and which sounds stop when the player dies or leaves a level. Each test starts a
 * scene with Play, goes on with Run, and reads the printed log, mostly through Heard, which keeps
 * scene lines and sound lines but drops footsteps. A second "scene: X" line in Count marks a
 * restart of that level. GameObject.Find only sees active objects, so a Null assertion means the
 * object is gone or inactive.
 */
using UnityEngine;
using Xunit;

public class DeathAndGhostTests : HostTest
{
    [Fact]
    public void AFastFallKillsThePlayerAndTheLevelRestarts()
    {
        Play("scenes03", "key D 2", "wait 1");
        Assert.Contains("Die", log);
        Assert.Contains("sound: play PlayerDead", log);
        Assert.NotNull(GameObject.Find("Explosion"));
        Run("wait 0.5");
        Assert.Null(GameObject.Find("Explosion"));
        // Half a second after the death the level has still been loaded once; the reload comes
        // within the next 1.5 seconds, and after it both flags are clear and the player is back at
        // x 0.
        Assert.Equal(1, Count("scene: scenes03"));
        Run("wait 1.5");
        Assert.Equal(2, Count("scene: scenes03"));
        Assert.False(GlobalVarS.isAnimated || GlobalVarS.isDead);
        Assert.Equal(0, Player.transform.position.x);
    }

    [Fact]
    public void ASlowLandingDoesNotKillButTheSpikesDo()
    {
        // Two Space presses 0.2 seconds apart give a landing that must print no Die, unlike the
        // fast fall above; the walk left with A then ends in a death that leaves no active object
        // tagged Player.
        Play("scenes03", "key Space", "wait 0.2", "key Space", "wait 1.5");
        Assert.DoesNotContain("Die", log);
        Run("key A 1.5");
        Assert.Contains("Die", log);
        Assert.False(Player);
    }

    [Fact]
    public void DeathStopsBatuInScenes03AndKunti2AndHaiInScenes08()
    {
        Play("scenes03", "wait 0.1");
        SoundManager.instance.PlaySFX_Obj("Batu");
        Run("key A 1.5", "wait 2.5");
        // Heard covers the whole run here because the log is fresh: Batu, started by hand, is
        // stopped after PlayerDead and before the reload.
        Assert.Equal(new[] { "scene: scenes03", "sound: play Batu", "sound: play PlayerDead", "sound: stop Batu", "scene: scenes03" }, Heard);
        // The log is cleared so the scenes08 part is read on its own; Hai is started by hand after
        // the death, so the last four lines show it stopped with Kunti2 before the reload plays it
        // again.
        log.Clear();
        Play("scenes08", "key D 3.4", "wait 1", "click Tomb", "wait 5.5");
        Assert.Contains("Die", log);
        SoundManager.instance.PlaySFX_Monster("Hai");
        Run("wait 2");
        Assert.Equal(new[] { "sound: stop Kunti2", "sound: stop Hai", "scene: scenes08", "sound: play Hai" }, Heard[^4..]);
    }

    [Fact]
    public void TheGhostOfScenes03ChasesAfterSevenSecondsAndKills()
    {
        Play("scenes03", "wait 6.9");
        // At 6.9 seconds the ghost is still at its start, x -30; one second later it has passed
        // -25, and within three more the player is dead.
        Assert.Equal(new Vector3(-30, 2.1f).ToString(), At("Ghost(Clone)").ToString());
        Run("wait 1");
        Assert.True(At("Ghost(Clone)").x > -25);
        Run("wait 3");
        Assert.Contains("Die", log);
    }

    [Fact]
    public void TheDoorOfScenes03StopsBatu()
    {
        Play("scenes03", "wait 0.1");
        SoundManager.instance.PlaySFX_Obj("Batu");
        Run("key D 1", "key Space", "key D 3");
        Assert.Equal(new[] { "sound: stop Batu", "scene: scenes05" }, Heard[^2..]);
    }

    [Fact]
    public void TheTombInItsZoneLetsOutAGhostAndOpensItsDoor()
    {
        // The click on Tomb before the walk prints no click line; only the click after the walk
        // counts.
        Play("scenes08", "click Tomb", "key D 3.4", "wait 1");
        Assert.DoesNotContain("click", log);
        Run("click Tomb", "wait 0.3");
        Assert.True(GameObject.Find("Smoke").GetComponent<ParticleSystem>().isPlaying);
        // The counted click puts the player at (4.9, -4.03) facing left with Xmin 4.8; key A 1
        // then leaves x at 4.9 and no ghost yet.
        Assert.Equal(new Vector3(4.9f, -4.03f).ToString(), Player.transform.position.ToString());
        Assert.True(Player.transform.localScale.x < 0);
        Assert.Equal(4.8f, Player.GetComponent<PlayerS>().Xmin);
        Run("key A 1");
        Assert.Null(GameObject.Find("Ghost(Clone)"));
        Assert.Equal(4.9f, Player.transform.position.x, 2);
        Run("wait 0.3");
        Assert.Equal(new[] { "sound: play Kunti2", "sound: play PlayerScream" }, Heard[^2..]);
        Run("wait 0.5", "key A 1");
        Assert.Equal(4.8f, Player.transform.position.x, 2);
        Assert.Equal(new Vector3(-0.19f, 2.1f).ToString(), At("Ghost(Clone)").ToString());
        Run("key D 2");
        Assert.Equal(new[] { "sound: stop Kunti2", "sound: play Amb", "scene: scenes12" }, Heard[^3..]);
    }

    [Fact]
    public void TheGateClickedInRangeLoadsScenes12Once()
    {
        Play("scenes08", "wait 0.1", "click Gate");
        // A click on Gate at the start loads nothing, so Heard still holds only the first load and
        // Hai.
        Assert.Equal(new[] { "scene: scenes08", "sound: play Hai" }, Heard);
        Assert.DoesNotContain("click", log);
        Run("key D 1.2", "wait 0.5", "click Gate");
        Assert.Equal(1, Count("click"));
        Assert.Equal("scenes12", Scene);
        SoundManager.instance.PlaySFX_Monster("Amb");
        Run("wait 2.1");
        // Amb, started by hand in scenes12, is stopped just before scenesContinue loads 2.1
        // seconds later.
        Assert.Equal(new[] { "sound: play Amb", "sound: stop Amb", "scene: scenesContinue" }, Heard[^3..]);
    }
}
