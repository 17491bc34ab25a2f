using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void FirstLaunchSavesAndShowsTheDefaults()
    {
        var game = Games.Start("MainMenuManager");
        Assert.Equal(2000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(new[] { 1, 0, 0 }, PlayerPrefsX.GetIntArray("BikesP"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelLock"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("shown: MainMenuScreen, Bike 1\ntexts: Money $2000 | Price $0", game.Show());
        game.Do("tap playButton");
        Assert.Equal("shown: LevelSelectionScreen, Level 3 lock, Bike 1\ntexts: Level 1 best n/a | Level 2 best n/a | Level 3 best n/a", game.Show());
    }
}
