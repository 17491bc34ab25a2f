// The host: does Unity's part for the scripts. It builds each scene's objects (Scenes.cs), plays
// frames, and turns the player's commands into touches and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public partial class Host
{
    public const float Frame = 0.02f;
    readonly HashSet<string> shownNames = new HashSet<string>();
    int loads;

    /// <summary>Starts the game ("MainMenuManager" or "Play") on its scene 0.</summary>
    public Host(string game)
    {
        Time.timeScale = 1;
        SceneManager.sceneBuilder = index =>
        {
            shownNames.Clear();
            loads++;
            (game == "Play" ? index == 0 ? (Action)PlayMenu : Game_ManagerRace : index == 0 ? MainMenu : GameManagerRace)();
        };
        SceneManager.LoadScene(0);
        SceneManager.PlayFrame(Frame);
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public string Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var argument = words.Length > 1 ? words[1] : null;
        switch (words.FirstOrDefault())
        {
            case "tap":
                return Tap(argument, words.Length > 2 ? words[2] : null);
            case "toggle":
                if (Object.FindObjectsOfType<Toggle>().FirstOrDefault() is not Toggle toggle)
                    return "no toggle here";
                toggle.isOn = !toggle.isOn;
                return Tap("SoundOnOff", null);
            case "wait":
                for (int frame = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Frame); frame > 0; frame--)
                    Step();
                return "";
            case "hit":
            case "enter":
            case "head":
                MonoBehaviour target = words[0] == "head" ? Find<HeadCollision>() : Find<BIkeCollisionScript>();
                if (!target)
                    return "no " + (words[0] == "head" ? "head" : "bike") + " here";
                var other = new GameObject(argument) { tag = argument };
                target.gameObject.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnCollisionEnter",
                    words[0] == "enter" ? other.AddComponent<Collider>() : new Collision(other));
                Step();
                return "";
            case "air":
            case "land":
                foreach (var wheel in Object.FindObjectsOfType<Wheel>())
                    wheel.grounded = words[0] == "land";
                Step();
                return "";
            case "show":
                return Show();
            case "quit":
                Application.Quit();
                return "";
        }
        return "commands: tap METHOD [ARG], toggle, wait SECONDS, hit TAG, enter TAG, head TAG, air, land, show, quit";
    }

    /// <summary>Plays a frame, and where it loaded a scene, the new scene's first frame too.</summary>
    void Step()
    {
        int before = loads;
        SceneManager.PlayFrame(Frame);
        if (loads != before)
            SceneManager.PlayFrame(Frame);
    }

    public static T Find<T>() where T : Object => Object.FindObjectsOfType<T>().FirstOrDefault();

    /// <summary>Presses a button wired to that public method of the scene's scripts, then plays the frame.</summary>
    string Tap(string method, string argument)
    {
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
            if (method != null && script.GetType().GetMethod(method) is { } handler)
            {
                var parameters = handler.GetParameters();
                var output = "";
                try
                {
                    handler.Invoke(script, parameters.Length == 0 ? null
                        : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
                }
                catch (TargetInvocationException e)
                {
                    output = e.InnerException.ToString();
                }
                Step();
                return output;
            }
        return "no button for " + method;
    }

    /// <summary>The open screens and dialogs, the bike and the levels shown, and every visible text.</summary>
    public string Show()
    {
        var shown = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => shownNames.Contains(o.name) && Visible(o));
        var texts = Object.FindObjectsOfType<Text>().Where(t => t.enabled && Visible(t.gameObject));
        return "shown: " + string.Join(", ", shown.Select(o => o.name)) + "\ntexts: " + string.Join(" | ", texts.Select(t => t.gameObject.name + " " + t.text));
    }

    // A screen driven by an Animator is open while its "Come" is set.
    bool Visible(GameObject o) =>
        o.activeSelf && (!shownNames.Contains(o.name) || o.GetComponent<Animator>() is not Animator screen || screen.GetBool("Come"))
        && (o.transform.parent is null || Visible(o.transform.parent.gameObject));
}
