using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Games
{
    /// <summary>Starts a game of the example's on a fresh install: nothing saved yet.</summary>
    public static Host Start(string game)
    {
        PlayerPrefs.DeleteAll();
        JoyStickScript.InputX = JoyStickScript.InputZ = 0;
        return new Host(game);
    }

    /// <summary>The MainMenuManager game's race on the given level, with the first bike.</summary>
    public static Host GameManagerRace(int level)
    {
        var game = Start("MainMenuManager");
        PlayerPrefs.SetInt("LevelLock", 2);
        game.Do("tap levelButtonClick " + level);
        return game;
    }

    public static T Find<T>() where T : Object => Object.FindObjectsOfType<T>().FirstOrDefault();

    public static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);

    public static bool Near(Vector3 a, Vector3 b) => (a - b).magnitude < 0.05f;
}
