/*
 * Checks the menu's buttons by pressing them through Program.Do: the picks stored in dataMove's
 * static fields, the build index each button opens, quitting, and disableTouch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static player, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    static int Scene() { return SceneManager.GetActiveScene().buildIndex; }

    [Fact]
    public void AComparisonPickAndANumberTypeOpenTheComparisonScreen()
    {
        Program.Open();
        Program.Do("Less");
        Program.Do("Decimal");
        // Less stores GreLess 1, and Decimal stores LevelType 2 and opens build index 2.
        Assert.Equal(1, dataMove.GreLess);
        Assert.Equal(2, dataMove.LevelType);
        Assert.Equal(2, Scene());
    }

    [Fact]
    public void AnOrderingPickAndANumberTypeOpenTheOrderingScreen()
    {
        Program.Open();
        Program.Do("descending");
        Program.Do("_3or4Digit");
        Assert.Equal(1, dataMove.IncDec);
        Assert.Equal(4, dataMove.LevelType);
        Assert.Equal(3, Scene());
    }

    [Fact]
    public void SceneButtonsOpenOneTwoAndThreeScenesAhead()
    {
        Program.Open();
        Program.Do("scene1");
        Assert.Equal(1, Scene());
        Program.Do("scene3");
        Assert.Equal(3, Scene());
        Program.Do("scene4");
        // From 0, scene1 opens 1; from 1, scene3 opens 3; from 3, scene4 opens 6.
        Assert.Equal(6, Scene());
    }

    [Fact]
    public void AnEggRangeButtonKeepsItsRangeAndOpensTheCountingScreen()
    {
        Program.Open();
        Program.Do("onclick=3");
        Assert.Equal(3, dataMove.eggNum);
        Assert.Equal(4, Scene());
    }

    [Fact]
    public void ExitQuits()
    {
        Program.Open();
        Program.Do("Exit");
        Assert.False(Application.isPlaying);
        // The flag is static and shared by every test, so it is set back for the tests that
        // follow.
        Application.isPlaying = true;
    }

    [Fact]
    public void DisableTouchSwitchesItsTargetBackOnAtTheNextFrame()
    {
        Program.Open();
        var target = new GameObject("target");
        target.SetActive(false);
        new GameObject("blocker").AddComponent<disableTouch>().touchObjt = target;
        // The inactive target is switched back on within this single frame.
        Player.Frame();
        Assert.True(target.activeSelf);
    }
}
