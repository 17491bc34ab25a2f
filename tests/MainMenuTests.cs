/*
 * Tests the MainMenuManager menu on its own: defaults saved on first launch, the bike shop, level
 * selection and the sound toggle. A new Host over the same saved prefs stands for relaunching the
 * game.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void FirstLaunchSavesAndShowsTheDefaults()
    {
        var game = Games.Start("MainMenuManager");
        Assert.Equal(2000, PlayerPrefs.GetInt("Money"));
        // BikesP marks owned bikes, only the first at start.
        Assert.Equal(new[] { 1, 0, 0 }, PlayerPrefsX.GetIntArray("BikesP"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelLock"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("shown: MainMenuScreen, Bike 1\ntexts: Money $2000 | Price $0", game.Show());
        game.Do("tap playButton");
        // With LevelLock 1, only the third level shows a lock.
        Assert.Equal("shown: LevelSelectionScreen, Level 3 lock, Bike 1\ntexts: Level 1 best n/a | Level 2 best n/a | Level 3 best n/a", game.Show());
    }

    [Fact]
    public void TheShopWrapsAtBothEndsAndBuysOnlyWithMoreMoneyThanThePrice()
    {
        var game = Games.Start("MainMenuManager");
        // NextAndPrev 2 from the first bike wraps to the third, and later NextAndPrev 1 from the
        // third wraps back to the first.
        game.Do("tap NextAndPrev 2");
        Assert.Equal("shown: MainMenuScreen, Bike 3, Bike lock, Buy button\ntexts: Money $2000 | Price $2500", game.Show());
        game.Do("tap BuyButtonFunc");
        Assert.Contains("InsufficientDialog", game.Show());
        game.Do("tap OkTypeButton 2");
        game.Do("tap NextAndPrev 1");
        Assert.Equal("shown: MainMenuScreen, Bike 1\ntexts: Money $2000 | Price $0", game.Show());
        PlayerPrefs.SetInt("Money", 500);
        game = new Host("MainMenuManager");
        game.Do("tap NextAndPrev 1");
        game.Do("tap BuyButtonFunc");
        // Money equal to the 500 price is refused; 501 buys and leaves 1.
        Assert.Equal("shown: MainMenuScreen, InsufficientDialog, Bike 2, Bike lock, Buy button\ntexts: Money $500 | Price $500", game.Show());
        PlayerPrefs.SetInt("Money", 501);
        game = new Host("MainMenuManager");
        game.Do("tap NextAndPrev 1");
        game.Do("tap BuyButtonFunc");
        Assert.Equal("shown: MainMenuScreen, Bike 2, Buy button\ntexts: Money $1 | Price $500", game.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        Assert.Equal(new[] { 1, 1, 0 }, PlayerPrefsX.GetIntArray("BikesP"));
    }

    [Fact]
    public void LevelSelectOpensOnlyForAnOwnedBikeAndStartsOnlyOpenLevels()
    {
        var game = Games.Start("MainMenuManager");
        PlayerPrefsX.SetFloatArray("BestTime", new[] { 75.2f, 0, 0 });
        game = new Host("MainMenuManager");
        game.Do("tap NextAndPrev 1");
        game.Do("tap playButton");
        // The second bike is not owned, so play brings the lock dialog instead of level selection.
        Assert.Contains("LevelLockDialog", game.Show());
        game.Do("tap OkTypeButton 1");
        game.Do("tap NextAndPrev 2");
        game.Do("tap playButton");
        // A best of 75.2 seconds shows as 01:16, so part seconds round up.
        Assert.Equal("shown: LevelSelectionScreen, Level 3 lock, Bike 1\ntexts: Level 1 best 01:16 | Level 2 best n/a | Level 3 best n/a", game.Show());
        game.Do("tap levelButtonClick 2");
        Assert.Contains("LevelLockDialog", game.Show());
        game.Do("tap OkTypeButton 1");
        game.Do("tap BackButton");
        Assert.StartsWith("shown: MainMenuScreen, Bike 1\n", game.Show());
        game.Do("tap levelButtonClick 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        // Level and Bike are saved as indexes: the second level button gives Level 1, the first
        // bike Bike 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Bike"));
    }

    [Fact]
    public void TheSoundToggleMutesAndUnmutesAndIsSaved()
    {
        var game = Games.Start("MainMenuManager");
        var menu = Host.Find<MainMenuManager>();
        game.Do("toggle");
        Assert.True(menu.bg.mute && menu.SFx.mute);
        // This menu saves 0 for muted and 1 for sound on; the race started from it is muted too.
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        game.Do("tap levelButtonClick 0");
        Assert.True(GameManager.GMInstance.Bg.mute && GameManager.GMInstance.SFx.mute);
        game = new Host("MainMenuManager");
        menu = Host.Find<MainMenuManager>();
        Assert.True(menu.bg.mute);
        game.Do("toggle");
        game.Do("toggle");
        Assert.False(menu.bg.mute || menu.SFx.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }
}
