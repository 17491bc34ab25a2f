/*
 * Tests the Play game's menus: its screens, the sound buttons, buying and selecting bikes with
 * race money, level locks from UnlockLevel, and the menu rider's animation. Host.Show lists the
 * objects shown and then the texts, which most assertions match.
 */
using UnityEngine;
using Xunit;

public class PlayMenuTests
{
    [Fact]
    public void TheScreensOpenAndClose()
    {
        var game = Games.Start("Play");
        Assert.StartsWith("shown: Front, Level design, Front bike\n", game.Show());
        game.Do("tap play");
        Assert.StartsWith("shown: SelectLevel,", game.Show());
        game.Do("tap BackB");
        game.Do("tap SettingB");
        // Settings first show the SoundOn button, the one that mutes.
        Assert.StartsWith("shown: Front, Settings, SoundOn button,", game.Show());
        game.Do("tap Seeting_Back");
        Assert.StartsWith("shown: Front, Level design, Front bike\n", game.Show());
    }

    [Fact]
    public void SoundOnAndOffMuteUnmuteSaveAndSwapTheirButtons()
    {
        var game = Games.Start("Play");
        var menu = Host.Find<Play>();
        game.Do("tap SettingB");
        game.Do("tap SoundOn");
        Assert.True(menu.bg.mute && menu.SFx.mute);
        // Unlike the main menu, this menu saves 1 when muted, and the race started from it is
        // muted too.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Contains("Settings, SoundOff button,", game.Show());
        game.Do("tap LoadLevel 0");
        Assert.True(Game_Manager.GMInstance.Bg.mute && Game_Manager.GMInstance.SFx.mute);
        game = new Host("Play");
        menu = Host.Find<Play>();
        Assert.True(menu.bg.mute);
        game.Do("tap SettingB");
        game.Do("tap SoundOff");
        Assert.False(menu.bg.mute || menu.SFx.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Contains("Settings, SoundOn button,", game.Show());
    }

    [Fact]
    public void RaceMoneyBuysABikeThatSelectSaves()
    {
        var game = Games.Race("Play");
        game.Do("enter End");
        game.Do("wait 2");
        game.Do("tap NewLevel");
        game.Do("tap BackB");
        // One first-level finish pays 100, the money then shown in the menu.
        Assert.Contains("Money $100", game.Show());
        game.Do("tap BikeSelect");
        game.Do("tap BikeChange false");
        game.Do("tap BikeChange false");
        // Two BikeChange false steps go from Bike 1 to Bike 3, whose price 500 is above the 100.
        Assert.Equal("shown: SelectBike, Purchase button, Bikes, Bike 3, Plate\ntexts: Money $100 | Price $500", game.Show());
        game.Do("tap Buy");
        Assert.Contains("Error", game.Show());
        game.Do("tap CloseB");
        game.Do("tap BikeChange true");
        game.Do("tap Buy");
        // BikeChange true steps back to Bike 2; buying it leaves 0 of the 100, so this shop
        // accepts money equal to the price.
        Assert.Equal("shown: SelectBike, Select button, Bikes, Bike 2, Plate", game.Show().Split('\n')[0]);
        game.Do("tap SelectB");
        // BikeNo saves the bike as index 1.
        Assert.Equal(1, PlayerPrefs.GetInt("BikeNo"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Contains("Money $0", game.Show());
    }

    [Fact]
    public void NextAndPreviousStepTheBikesAndStopAtTheEnds()
    {
        var game = Games.Start("Play");
        game.Do("tap BikeSelect");
        game.Do("tap previous");
        Assert.Contains("Bikes, Bike 1,", game.Show());
        game.Do("tap Next");
        game.Do("tap Next");
        game.Do("tap Next");
        // Previous on the first bike and a third Next on the last both stay put.
        Assert.Contains("Bikes, Bike 3,", game.Show());
        game.Do("tap previous");
        Assert.Contains("Bikes, Bike 2,", game.Show());
    }

    [Fact]
    public void LevelsShowLockedOrOpenFromTheSavedUnlockLevel()
    {
        var game = Games.Start("Play");
        game.Do("tap play");
        Assert.Contains("Level 1 open, Level 2 lock, Level 3 lock", game.Show());
        PlayerPrefs.SetInt("UnlockLevel", 2);
        game = new Host("Play");
        game.Do("tap play");
        // UnlockLevel 2 opens all three levels, where 0 opens only the first.
        Assert.Contains("Level 1 open, Level 2 open, Level 3 open", game.Show());
    }

    [Fact]
    public void ALevelStartsItsRaceAndNewLevelReturnsToLevelSelectUntilQuit()
    {
        var game = Games.Start("Play");
        game.Do("tap play");
        game.Do("tap LoadLevel 1");
        Assert.Equal(1, PlayerPrefs.GetInt("LoadLevelNo"));
        Assert.Equal(1, Application.loadedLevel);
        game.Do("tap NewLevel");
        Assert.StartsWith("shown: SelectLevel,", game.Show());
        game.Do("quit");
        // Quit clears IsNext, so a relaunch opens the front screen, not level select.
        Assert.Equal(0, PlayerPrefs.GetInt("IsNext"));
        game = new Host("Play");
        Assert.StartsWith("shown: Front,", game.Show());
    }

    [Fact]
    public void TheMenuRiderMovesAndPutsItsHandsOnTheirTargets()
    {
        var game = Games.Start("Play");
        game.Do("wait 0.1");
        var rider = Host.Find<FrontPlayer>();
        var anim = rider.GetComponent<Animator>();
        // After 0.1 seconds moveAlong is 1 and both hands sit on their targets, the left at weight
        // 1.
        Assert.Equal(1f, anim.GetFloat("moveAlong"));
        Assert.Equal(rider.IK_rightHandTarget.position, anim.GetIKPosition(AvatarIKGoal.RightHand));
        Assert.Equal(rider.IK_leftHandTarget.position, anim.GetIKPosition(AvatarIKGoal.LeftHand));
        Assert.Equal(1f, anim.GetIKPositionWeight(AvatarIKGoal.LeftHand));
    }
}
