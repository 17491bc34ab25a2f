/*
 * Tests the race scene run by GameManager, reached from the MainMenuManager game: where the bike
 * and camera are placed, the countdown, pausing, the control menu, and what winning or crashing
 * pays and unlocks. Money starts at 2000 on a fresh install, so the sums checked are that plus the
 * race pay.
 */
using UnityEngine;
using Xunit;

public class GameManagerRaceTests
{
    [Fact]
    public void TheSavedBikeStartsOnTheSavedLevelWithTheCameraOnIt()
    {
        var game = Games.Start("MainMenuManager");
        // NextAndPrev 1 moves to the second bike and the purchase comes out of the starting money,
        // so that bike is owned before level index 1, the second level, is opened.
        game.Do("tap NextAndPrev 1");
        game.Do("tap BuyButtonFunc");
        game.Do("tap levelButtonClick 1");
        Assert.StartsWith("shown: Level 2, Bike 2\n", game.Show());
        var race = GameManager.GMInstance;
        var bike = race.ActualPlayer.GetComponent<BIkeCollisionScript>();
        // Index 1 of the spawn points and finish points matches the chosen second level; Near
        // allows 0.05 of distance.
        Assert.True(Games.Near(race.BikeInstaPoint[1].transform.position, bike.transform.position));
        Assert.Equal(bike.transform, Camera.main.transform.parent);
        Assert.True(Games.Near(bike.CameraInstaPoint.transform.position, Camera.main.transform.position));
        Assert.Equal(bike.transform, Camera.main.GetComponent<RMCSmoothFollow>().target);
        Assert.Equal(race.finishPoint[1], bike.FinishObject);
        Assert.Equal(race.wrongwayIndicator, bike.WrongWayIndicator);
    }

    [Fact]
    public void TheCountdownRunsDownToTheGameOverMenu()
    {
        var game = Games.Race("MainMenuManager");
        Assert.Contains("Clock 01:00", game.Show());
        game.Do("wait 29.5");
        // 29.5 seconds off a minute leaves 30.5, which shows as 00:31; the further 31 seconds pass
        // zero and bring the game-over menu.
        Assert.Contains("Clock 00:31", game.Show());
        Assert.DoesNotContain("GameOverMenu", game.Show());
        game.Do("wait 31");
        Assert.Contains("GameOverMenu", game.Show());
    }

    [Fact]
    public void InTheAirTheCameraEasesToTheBackViewAndOnTheGroundToTheFront()
    {
        var game = Games.Race("MainMenuManager");
        var bike = GameManager.GMInstance.ActualPlayer.GetComponent<BIkeCollisionScript>();
        var camera = Camera.main;
        game.Do("air");
        game.Do("wait 1");
        // One second is enough for the camera's ease to come within Near's 0.05 of the target
        // point.
        Assert.True(Games.Near(bike.BackPoint.transform.position, camera.transform.position));
        Assert.True(camera.GetComponent<RMCSmoothFollow>().enabled);
        game.Do("land");
        game.Do("wait 1");
        Assert.True(Games.Near(bike.FrontPoint.transform.position, camera.transform.position));
        Assert.False(camera.GetComponent<RMCSmoothFollow>().enabled);
    }

    [Fact]
    public void PauseStopsTheClockUntilResumedAndRestartsOrGoesHome()
    {
        var game = Games.Race("MainMenuManager");
        game.Do("tap PauseMenuCode 1");
        var clock = GameManager.GMInstance.CountDown.text;
        // The clock text is captured while paused; three seconds later it must be the same, and
        // after resuming three seconds must change it.
        game.Do("wait 3");
        Assert.Contains("PauseMenu", game.Show());
        Assert.Contains("Clock " + clock, game.Show());
        game.Do("tap PauseMenuCode 2");
        game.Do("wait 3");
        Assert.DoesNotContain("PauseMenu", game.Show());
        Assert.DoesNotContain("Clock " + clock, game.Show());
        game.Do("tap PauseMenuCode 1");
        game.Do("tap PauseMenuCode 3");
        // Code 3 reloads scene 1 with a full minute, code 4 loads scene 0, and both leave the time
        // scale at 1.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("Clock 01:00", game.Show());
        game.Do("tap PauseMenuCode 1");
        game.Do("tap PauseMenuCode 4");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheControlMenuPausesThenResumesWithTiltOrButtons()
    {
        var game = Games.Race("MainMenuManager");
        var race = GameManager.GMInstance;
        game.Do("tap ControlMenuObject 1");
        Assert.Contains("ControlMenu", game.Show());
        // Opening the control menu freezes time; code 2 (tilt) hides both steering buttons and
        // code 3 (buttons) shows them, each resuming play.
        Assert.Equal(0f, Time.timeScale);
        game.Do("tap ControlMenuObject 2");
        Assert.True(MobileInputGet.mG.useAccelerometer);
        Assert.False(race.Left.activeSelf || race.Right.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        game.Do("tap ControlMenuObject 1");
        game.Do("tap ControlMenuObject 3");
        Assert.False(MobileInputGet.mG.useAccelerometer);
        Assert.True(race.Left.activeSelf && race.Right.activeSelf);
        Assert.DoesNotContain("ControlMenu", game.Show());
    }

    [Fact]
    public void AWinStopsTheClockAndPays200AndUnlocksForABestTimeAnd100OtherwiseThenGoesHomeOrOn()
    {
        var game = Games.Race("MainMenuManager");
        game.Do("wait 10");
        game.Do("enter End");
        // TimeLeft is read at the finish and must not change over the next two seconds, so the
        // clock has stopped.
        float best = GameManager.GMInstance.TimeLeft;
        game.Do("wait 2");
        Assert.Contains("GameWinMenu", game.Show());
        Assert.Equal(best, GameManager.GMInstance.TimeLeft);
        game.Do("tap GameWinMenuButtonCode 2");
        Assert.Equal(0, Application.loadedLevel);
        // 2000 plus 200 for this first finish with a best time; LevelLock 2 opens the third level.
        Assert.Equal(2200, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
        Assert.Equal(best, PlayerPrefsX.GetFloatArray("BestTime")[0]);
        game.Do("tap levelButtonClick 0");
        game.Do("wait 20");
        game.Do("enter End");
        game.Do("tap GameWinMenuButtonCode 3");
        // This run used 20 seconds against the earlier 10, so it is no best: only 100 is paid,
        // 2200 to 2300, and the saved best stays.
        Assert.Equal(2300, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
        Assert.Equal(best, PlayerPrefsX.GetFloatArray("BestTime")[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.StartsWith("shown: Level 2, Bike 1\n", game.Show());
        game.Do("enter End");
        game.Do("tap GameWinMenuButtonCode 1");
        // Code 1 restarts the same level with a full minute and pays nothing.
        Assert.Equal(2300, PlayerPrefs.GetInt("Money"));
        Assert.StartsWith("shown: Level 2, Bike 1\ntexts: Clock 01:00", game.Show());
    }

    [Fact]
    public void OnlyAFirstClearUnlocksALevelAndNextOnTheLastLevelPlaysItAgain()
    {
        var game = Games.Race("MainMenuManager");
        game.Do("enter End");
        game.Do("tap GameWinMenuButtonCode 2");
        game.Do("tap levelButtonClick 0");
        game.Do("enter End");
        game.Do("tap GameWinMenuButtonCode 2");
        // A second clear of the first level leaves LevelLock at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
        game.Do("tap levelButtonClick 2");
        game.Do("enter End");
        game.Do("tap GameWinMenuButtonCode 3");
        // Next on the third and last level keeps Level at index 2 and shows Level 3 again.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.StartsWith("shown: Level 3, Bike 1\n", game.Show());
        game.Do("enter End");
        game.Do("tap GameWinMenuButtonCode 3");
        Assert.Equal(3, PlayerPrefs.GetInt("LevelLock"));
    }

    [Theory]
    [InlineData("hit Grass")]
    [InlineData("hit Head")]
    [InlineData("enter Finish")]
    public void ACrashSwapsInOneRagdollAndBringsTheGameOverMenu(string crash)
    {
        var game = Games.Race("MainMenuManager");
        game.Do(crash);
        game.Do(crash);
        // The crash is sent twice, yet only one Ragdoll is counted; Games.Count sees only objects
        // active in the hierarchy.
        Assert.Equal(1, Games.Count("Ragdoll"));
        Assert.False(GameManager.GMInstance.ActualPlayer.GetComponent<BIkeCollisionScript>().Char.activeSelf);
        Assert.False(Camera.main.GetComponent<RMCSmoothFollow>().enabled);
        Assert.Contains("GameOverMenu", game.Show());
    }

    [Fact]
    public void AfterACrashRestartKeepsTheMoneyAndHomePays100()
    {
        var game = Games.Race("MainMenuManager");
        game.Do("hit Grass");
        game.Do("tap GameOverRestartOrHomeBtnCode 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.DoesNotContain("GameOverMenu", game.Show());
        // Restart keeps the 2000; going home after a crash adds 100.
        Assert.Equal(2000, PlayerPrefs.GetInt("Money"));
        game.Do("hit Grass");
        game.Do("tap GameOverRestartOrHomeBtnCode 2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(2100, PlayerPrefs.GetInt("Money"));
    }
}
