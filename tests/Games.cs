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
}
