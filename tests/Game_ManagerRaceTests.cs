/*
 * Tests the race scene run by Game_Manager, reached from the Play game: placement, a clock that
 * counts up, pay and unlocking, crashes with their three-second wait for game over, pausing,
 * jumping and the sideways limit.
 */
using UnityEngine;
using Xunit;

public class Game_ManagerRaceTests
{
    [Fact]
    public void TheSavedLevelAndBikeAreShownWithTheFinishLineAndTheCameraOnTheBike()
    {
        var game = Games.Start("Play");
        PlayerPrefs.SetInt("BikeNo", 2);
        game.Do("tap LoadLevel 1");
        // BikeNo 2 and level index 1 show as Bike 3 and Level 2.
        Assert.StartsWith("shown: Level 2, Bike 3\n", game.Show());
        var race = Game_Manager.GMInstance;
        Assert.Equal(race.FinishLine[1], race.SelectedBike.GetComponent<BIkeCollisionScript>().FinishObject);
        // Here the camera follows the bike's first child, not the bike itself.
        Assert.Equal(race.SelectedBike.transform.GetChild(0), Camera.main.GetComponent<RMCSmoothFollow>().target);
    }

    [Fact]
    public void TheClockCountsUp()
    {
        var game = Games.Race("Play");
        game.Do("wait 60.5");
        // 60.5 seconds show as 01:01.
        Assert.Contains("Clock 01:01", game.Show());
    }

    [Fact]
    public void TheNewestLevelPaysAndUnlocksTheNextAndAReplayPaysNothingAndAFlipBonusIsKept()
    {
        var game = Games.Race("Play");
        game.Do("tap GoScoreText Backflip");
        game.Do("wait 4.5");
        game.Do("enter End");
        // The race pays 100 for this level on top of the 20 from the backflip, so TotalMoney is
        // 120.
        Assert.Equal(120, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
        // The complete screen waits: absent at the finish, shown 1.1 seconds later.
        Assert.DoesNotContain("Complete", game.Show());
        game.Do("wait 1.1");
        // About 4.5 seconds passed before the finish, shown as 00:05.
        Assert.Equal("shown: Complete, Level 1, Bike 1\ntexts: Reward $100 | Time 00:05 | Total $120 | Clock 00:05 | Money $120", game.Show());
        game.Do("tap NewLevel");
        game.Do("tap LoadLevel 0");
        game.Do("enter End");
        game.Do("wait 1.1");
        Assert.Contains("Complete", game.Show());
        // Replaying the first level shows Complete but leaves the money and UnlockLevel unchanged.
        Assert.Equal(120, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
    }

    [Theory]
    [InlineData("hit Grass", false)]
    [InlineData("hit Head", false)]
    [InlineData("enter Finish", true)]
    [InlineData("head Road", false)]
    [InlineData("head Finish", true)]
    public void ACrashSwapsInOneRagdollAndShowsGameOverAfter3Seconds(string crash, bool water)
    {
        var game = Games.Race("Play");
        game.Do(crash);
        game.Do(crash);
        Assert.Equal(1, Games.Count("Ragdoll"));
        // Only the crashes into Finish add a Splash.
        Assert.Equal(water ? 1 : 0, Games.Count("Splash"));
        Assert.False(Game_Manager.GMInstance.SelectedBike.GetComponent<BIkeCollisionScript>().Char.activeSelf);
        game.Do("wait 2.8");
        Assert.DoesNotContain("GameOver", game.Show());
        game.Do("wait 0.4");
        // GameOver is absent at 2.8 seconds and present by 3.2, so the wait is about three
        // seconds.
        Assert.Contains("GameOver", game.Show());
    }

    [Fact]
    public void TheHeadOnGrassShowsGameOverWithoutARagdoll()
    {
        var game = Games.Race("Play");
        game.Do("head Grass");
        game.Do("wait 3");
        Assert.Equal(0, Games.Count("Ragdoll"));
        Assert.Contains("GameOver", game.Show());
    }

    [Fact]
    public void PauseStopsTheClockUntilResumedAndRestartAndHomeReload()
    {
        var game = Games.Race("Play");
        game.Do("wait 1.5");
        game.Do("tap PauseB");
        game.Do("wait 3");
        Assert.Contains("PauseMenu", game.Show());
        // 1.5 seconds show as 00:02, and three paused seconds add nothing; two more after resuming
        // make 3.5, shown as 00:04.
        Assert.Contains("Clock 00:02", game.Show());
        game.Do("tap ResumeB");
        game.Do("wait 2");
        Assert.DoesNotContain("PauseMenu", game.Show());
        Assert.Contains("Clock 00:04", game.Show());
        game.Do("tap PauseB");
        game.Do("tap RestartB");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("Clock 00:00", game.Show());
        game.Do("tap PauseB");
        game.Do("tap Home");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("IsNext"));
        Assert.StartsWith("shown: Front,", game.Show());
    }

    [Fact]
    public void JumpThrowsTheBikeUpAndForwardOnlyFromTheGround()
    {
        var game = Games.Race("Play");
        var bike = Game_Manager.GMInstance.SelectedBike.GetComponent<Rigidbody>();
        game.Do("air");
        game.Do("tap Jump");
        Assert.Equal(new Vector3(), bike.velocity);
        game.Do("land");
        game.Do("tap Jump");
        // A jump from the ground sets the velocity to 8 up and 6 forward; in the air the tap
        // leaves it at zero.
        Assert.Equal(new Vector3(0, 8, 6), bike.velocity);
    }

    [Fact]
    public void AnAxeHitFreesTheSidewaysPosition()
    {
        var game = Games.Race("Play");
        var bike = Game_Manager.GMInstance.SelectedBike.transform;
        bike.localPosition = new Vector3(2, 0, 0);
        game.Do("wait 0.1");
        // Until an axe hit, a sideways offset is pulled back to 0 within 0.1 seconds; afterwards
        // it stays.
        Assert.Equal(0, bike.localPosition.x);
        game.Do("hit Axe");
        bike.localPosition = new Vector3(2, 0, 0);
        game.Do("wait 0.1");
        Assert.Equal(2, bike.localPosition.x);
    }
}
