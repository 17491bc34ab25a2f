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

    /// <summary>A race of either game on its first level, with the first bike.</summary>
    public static Host Race(string game)
    {
        var host = Start(game);
        host.Do(game == "Play" ? "tap LoadLevel 0" : "tap levelButtonClick 0");
        return host;
    }

    public static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);

    public static bool Near(Vector3 a, Vector3 b) => (a - b).magnitude < 0.05f;
}
