/*
 * Drives the example through Command and checks the one-line state it prints after each command's
 * frame. xUnit builds a new test object per test, so the constructor rebuilds the scene each time,
 * but statics such as Finish.totalTime are not reset by it.
 */
using UnityEngine;
using Xunit;
using static Example;

// One class: the tests share the engine's scene, so they run one after another.
public class GamePlayTests
{
    public GamePlayTests() => BuildScene();

    [Fact]
    public void SetUpHidesTheMenuAndLightsAndShowsTheForwardLever()
    {
        // Unlike the scene BuildScene made, graphic and SelectedMenu are no longer found by now.
        Assert.Contains("lever levier_2, lights off, menu closed,", Command("StopUp"));
        // Command reads the Player after its frame, so the next line passes only if Restart leaves
        // an active Player.
        Object.Destroy(GameObject.FindGameObjectWithTag("Player"));
        Engine.RunFrame();
        Assert.Contains("lights off,", Command("Restart"));
    }

    [Fact]
    public void HoldingRightOrLeftSteers()
    {
        // steer is move × 30 from Car.FixedUpdate: 1 gives 30, and −1 gives −30.
        Assert.StartsWith("move 1, moveUp 0, steer 30,", Command("press right"));
        Assert.StartsWith("move 0, moveUp 0, steer 0,", Command("release right"));
        Assert.StartsWith("move -1, moveUp 0, steer -30,", Command("press left"));
    }

    [Fact]
    public void HoldingUpDrivesForwardOrInReverse()
    {
        Assert.Contains("moveUp 1, steer 0, torque 300,", Command("press up"));
        Assert.Contains("moveUp 0, steer 0, torque 0,", Command("release up"));
        Command("R");
        Assert.Contains("moveUp -1, steer 0, torque -300,", Command("press up"));
    }

    [Fact]
    public void TheLeverToggles()
    {
        Assert.Contains("lever levier_3,", Command("R"));
        Assert.Contains("lever levier_2,", Command("R"));
    }

    [Fact]
    public void TheLightsGoOnThenOff()
    {
        Assert.Contains("lights on,", Command("F"));
        Assert.Contains("lights off,", Command("F"));
    }

    [Fact]
    public void TheBrakeHoldsWhilePressed()
    {
        Assert.Contains("brake 100,", Command("StopDown"));
        Assert.Contains("brake 0,", Command("StopUp"));
    }

    [Fact]
    public void RestartPutsInANewCarWithTheLeverForward()
    {
        Command("press right");
        Command("R");
        // Counting only this test's four frames, the clock would already read 0.08; 0.02 means it
        // is zeroed before Restart's frame.
        Assert.Equal("move 0, moveUp 0, steer 0, torque 0, brake 0, lever levier_2, lights off, menu closed, time 0.02", Command("Restart"));
        Assert.Contains("moveUp 1,", Command("press up"));
    }

    [Fact]
    public void TheExitMenuOpensClosesAndLoadsTheWorld()
    {
        Assert.Contains("menu open,", Command("SelectedMenu"));
        Assert.Contains("menu closed,", Command("ButtonNo"));
        Command("ButtonYes");
        Assert.Equal("World1", DPLoadScreen.Instance.levelName);
    }
}
