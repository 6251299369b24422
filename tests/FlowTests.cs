/*
 * Plays the blade puzzle of scenes05, the ending and credits reached from scenes08, and the tween
 * scenes, checking objects, positions and printed lines. The puzzle tests read each slot's ke
 * through the DragAndDropM on Slot0 to Slot6 and move blades with drag commands in screen pixels.
 * A board counts as solved when every slot's ke equals its own number, which Solve brings about
 * and the Done test checks for. Vectors are compared through ToString, so to two decimals.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests : HostTest
{
    /// <summary>
    /// The slot object must be active, or Find gives null and the GetComponent call throws.
    /// </summary>
    static int Ke(int slot) => GameObject.Find("Slot" + slot).GetComponent<DragAndDropM>().ke;

    // Drags the slot holding blade i onto slot i, for each i.
    static void Solve()
    {
        for (int i = 0; i < 7; i++)
        {
            // Slot i's drop point is x 240 + 100 * i at y 965, so i = 3 gives (540, 965); a blade
            // already in place is not dragged.
            int from = Enumerable.Range(0, 7).First(s => Ke(s) == i);
            // A drag swaps two slots, as the far-drop test shows, and from is always above i
            // because slots below i already hold their own blades, so fixing slot i never disturbs
            // those below it.
            if (from != i) Run($"drag Slot{from} {240 + 100 * i} 965");
        }
    }

    [Fact]
    public void TheBladePuzzleSolvedSlaysTheDragonAndOpensTheDoor()
    {
        Play("scenes05", "wait 0.1", "click BladeMachine", "wait 0.1");
        // The seven ke values are a shuffle of 0 to 6, each once.
        Assert.Equal(Enumerable.Range(0, 7), Enumerable.Range(0, 7).Select(Ke).OrderBy(k => k));
        Assert.True(GlobalVarS.isAnimated);
        Solve();
        Assert.Contains("BErhasil: 7", log);
        Run("click Done");
        Assert.Null(GameObject.Find("PuzzleUI"));
        // Right after Done the dragon is at x -24.25; a second later it is replaced by
        // DeadDragon(Clone).
        Assert.Equal(-24.25f, At("Dragon(Clone)").x);
        Run("wait 1");
        Assert.Null(GameObject.Find("Dragon(Clone)"));
        Assert.NotNull(GameObject.Find("DeadDragon(Clone)"));
        Run("wait 1");
        Assert.Equal(new[] { "sound: play Slash-Dragon", "sound: play PlayerDead" }, Heard[^2..]);
        Assert.NotNull(GameObject.Find("Fade"));
        Run("wait 1");
        // Two seconds after Done the player stands at (-7.43, -3.2) and isAnimated is clear again,
        // so the walk right reaches scenes08.
        Assert.Equal(new Vector3(-7.43f, -3.2f).ToString(), Player.transform.position.ToString());
        Assert.False(GlobalVarS.isAnimated);
        Run("key D 3");
        Assert.Equal("scenes08", Scene);
    }

    [Fact]
    public void TheMachineOpensOnceAndAFarDropSwapsNothing()
    {
        Play("scenes05", "wait 0.1", "click BladeMachine", "wait 0.1");
        var deal = Enumerable.Range(0, 7).Select(Ke).ToArray();
        // A second click on the machine adds no click line, and a drop at (540, 600), far below
        // the row at y 965, leaves the deal as it was.
        Run("click BladeMachine", "drag Slot0 540 600");
        Assert.Equal(1, Count("click"));
        Assert.Equal(deal, Enumerable.Range(0, 7).Select(Ke));
        Run("drag Slot0 440 960");
        // x 440 is slot 2's drop point, so slots 0 and 2 trade blades while slot 1 keeps its own,
        // and slot 0's sprite is named Blade plus its new ke.
        Assert.Equal(new[] { deal[2], deal[1], deal[0] }, Enumerable.Range(0, 3).Select(Ke));
        Assert.Equal(GameObject.Find("Slot0").GetComponent<Image>().sprite.name, "Blade" + deal[2]);
    }

    [Fact]
    public void TheDoneButtonUnsolvedLetsTheDragonCatchThePlayer()
    {
        Play("scenes05", "wait 0.1", "click BladeMachine", "wait 0.1");
        // If the deal happens to be solved, dropping slot 0 on slot 1's point (x 340) swaps two
        // blades so the board is wrong before Done.
        if (Enumerable.Range(0, 7).All(i => Ke(i) == i)) Run("drag Slot0 340 960");
        Run("click Done", "wait 0.5");
        Assert.True(Player.transform.localScale.x < 0);
        Assert.Contains("sound: play PlayerScream", log);
        Run("wait 1.5");
        Assert.Contains("Die", log);
        Run("wait 2.5");
        Assert.Equal(2, Count("scene: scenes05"));
    }

    [Fact]
    public void TheTimerRunningOutFailsEvenWhenSolved()
    {
        Play("scenes05", "wait 0.1", "click BladeMachine", "wait 0.1");
        Solve();
        // Ten seconds in, the timer text starts with "0:"; five more end the puzzle with a scream
        // although the board is solved.
        Run("wait 10");
        Assert.StartsWith("0:", GameObject.Find("Timer").GetComponent<Text>().text);
        Run("wait 5");
        Assert.Null(GameObject.Find("PuzzleUI"));
        Assert.Contains("sound: play PlayerScream", log);
        Run("wait 2");
        Assert.Contains("Die", log);
    }

    [Fact]
    public void ContinueLeadsToTheCreditsAndTheCreditsBackToScenes01()
    {
        // The walk and the tomb click of the tomb test lead through scenes12 to scenesContinue.
        Play("scenes08", "key D 3.4", "wait 1", "click Tomb", "wait 2", "key D 2", "wait 2.1", "wait 0.1");
        var manager = SoundManager.instance;
        SoundManager.instance.PlayBGM("Amb");
        Run("click", "click", "wait 4", "click");
        Assert.Equal("scenesCredit", Scene);
        Run("wait 1.1", "click");
        Assert.Equal(new[] { "sound: play Amb", "scene: scenes12", "sound: stop Amb", "scene: scenesContinue", "sound: play Amb",
            "sound: stop Amb", "sound: play Credit", "scene: scenesCredit", "sound: stop Credit", "sound: play Amb", "scene: scenes01" }, Heard[^11..]);
        Run("wait 0.1");
        // The SoundManager outlives the loads into scenesCredit and scenes01, and no second one is
        // made.
        Assert.Same(manager, SoundManager.instance);
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
    }

    [Fact]
    public void TheTweenPracticeScenesLoopBackAndForth()
    {
        Play("scenesTween", "wait 1.02");
        Assert.Equal("(-4.00, 2.00, 0.00)", At("CubeA").ToString());
        Assert.Equal("(0.00, 2.00, 0.00)", At("CubeB").ToString());
        var target = GameObject.Find("Target").transform;
        Assert.Equal("(-1.00, 2.00, 0.00)", target.position.ToString());
        // At 1.02 seconds the target has turned 135 degrees about y; by 9.02 seconds its rotation
        // and y scale are back to 0 and 1 and CubeA is back at (-4, 2).
        Assert.Equal(135, target.eulerAngles.y, 2);
        Run("wait 1");
        Assert.Equal("(-2.00, 0.00, 0.00)", At("CubeA").ToString());
        Assert.Equal("(0.00, 2.00, 0.00)", target.position.ToString());
        Assert.Equal(0.2f, target.localScale.y, 2);
        Run("wait 2");
        Assert.Equal("(-4.00, -2.00, 0.00)", target.position.ToString());
        Run("wait 5");
        Assert.Equal("(-4.00, -2.00, 0.00)", target.position.ToString());
        Assert.Equal(1, target.localScale.y, 2);
        Assert.Equal(0, target.eulerAngles.y, 2);
        Assert.Equal("(-4.00, 2.00, 0.00)", At("CubeA").ToString());
    }
}
