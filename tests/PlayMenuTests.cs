using UnityEngine;
using Xunit;

public class PlayMenuTests
{
    [Fact]
    public void RaceMoneyBuysABikeThatSelectSaves()
    {
        var game = Games.Start("Play");
        game.Do("tap LoadLevel 0");
        game.Do("enter End");
        game.Do("wait 2");
        game.Do("tap NewLevel");
        game.Do("tap BackB");
        Assert.Contains("Money $100", game.Show());
        game.Do("tap BikeSelect");
        game.Do("tap BikeChange false");
        game.Do("tap BikeChange false");
        Assert.Equal("shown: SelectBike, Purchase button, Bikes, Bike 3, Plate\ntexts: Money $100 | Price $500", game.Show());
        game.Do("tap Buy");
        Assert.Contains("Error", game.Show());
        game.Do("tap CloseB");
        game.Do("tap BikeChange true");
        game.Do("tap Buy");
        Assert.Equal("shown: SelectBike, Select button, Bikes, Bike 2, Plate", game.Show().Split('\n')[0]);
        game.Do("tap SelectB");
        Assert.Equal(1, PlayerPrefs.GetInt("BikeNo"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Contains("Money $0", game.Show());
    }
}
