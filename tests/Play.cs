/*
 * Base for every test class. Its constructor clears saved prefs and leaderboard scores, resets
 * time scale, input and screen size, captures console output, and starts the program, so each fact
 * begins as a new player. The helpers run typed actions through Program.Run and read named scene
 * objects, and Fly restarts the program into a scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh, as a new player would, and takes its typed actions.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        // Every field reset here is static and shared, so any value left over from one test would
        // otherwise carry into the next.
        PlayerPrefs.values.Clear();
        Social.scores.Clear();
        Time.timeScale = 1;
        Input.touches = new Touch[0];
        Input.acceleration = Input.mousePosition = Vector3.zero;
        Screen.width = 1280;
        Screen.height = 720;
        // Everything the program writes to the console goes into this writer. Tests read it
        // through Output to check log lines.
        System.Console.SetOut(output);
        Program.Start();
    }

    protected string Output => output.ToString();
    protected static void Do(params string[] actions) { foreach (string action in actions) Program.Run(action); }
    protected static void Fly(string scene = "game")
    {
        Program.Start();
        // The single frame lets the scene's start code run before a test looks at it.
        Do("press Menu loadLevel " + scene, "frames 1");
    }

    protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static string Sprite(string name) => Get<Image>(name).sprite.name;
    protected static Transform Player => GameObject.Find("Fighter_v2").transform;

    protected static float Volume()
    {
        // Reads the "volume" parameter of the master mixer. Tests treat 0 as sound on and -79 as
        // muted.
        Scenes.Master.GetFloat("volume", out float volume);
        return volume;
    }
}
