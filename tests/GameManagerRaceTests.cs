using UnityEngine;
using Xunit;

public class GameManagerRaceTests
{
    [Fact]
    public void ReachingTheFinishStopsTheClockAndBringsTheWinMenu()
    {
        var game = Games.GameManagerRace(0);
        game.Do("wait 2");
        game.Do("enter End");
        var clock = GameManager.GMInstance.CountDown.text;
        game.Do("wait 2");
        Assert.Contains("GameWinMenu", game.Show());
        Assert.Equal(clock, GameManager.GMInstance.CountDown.text);
    }

    [Theory]
    [InlineData("hit Grass")]
    [InlineData("hit Head")]
    [InlineData("enter Finish")]
    public void ACrashSwapsInOneRagdollAndBringsTheGameOverMenu(string crash)
    {
        var game = Games.GameManagerRace(0);
        game.Do(crash);
        game.Do(crash);
        Assert.Equal(1, Games.Count("Ragdoll"));
        Assert.False(GameManager.GMInstance.ActualPlayer.GetComponent<BIkeCollisionScript>().Char.activeSelf);
        Assert.False(Camera.main.GetComponent<RMCSmoothFollow>().enabled);
        Assert.Contains("GameOverMenu", game.Show());
    }
}
