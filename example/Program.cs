using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Starts in the main menu and takes one action a line from standard input, then runs a frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("mainmenu");
        SceneManager.Frame();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Run(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#"))
            return;
        int frames = 1;
        scrollFix stick = (scrollFix)Object.FindObjectOfType(typeof(scrollFix));
        switch (a[0])
        {
            case "press": // press <object> <handler> [argument]: a button
                Press(a[1], a[2], a.Skip(3).ToArray());
                break;
            case "slide": // slide <object> <value> <object> <handler>: a slider and the handler it calls
                GameObject.Find(a[1]).GetComponent<Slider>().value = F(a[2]);
                Press(a[3], a[4], new string[0]);
                break;
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(a[1]));
                break;
            case "touch": // touch <x> <y>: a finger down on the stick
                Input.touches = new[] { new Touch { position = new Vector2(F(a[1]), F(a[2])) } };
                stick?.Adjust();
                break;
            case "mouse": // mouse <x> <y>: the mouse held down on the stick
                Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
                stick?.Adjust();
                break;
            case "release":
                Input.touches = new Touch[0];
                stick?.AdjustEnd();
                break;
            case "tilt": // tilt <x> <y> <z>: the device's acceleration
                Input.acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3]));
                break;
            case "screen": // screen <width> <height>: seen by the next scene
                Screen.width = int.Parse(a[1]);
                Screen.height = int.Parse(a[2]);
                break;
            case "hit": // hit <object> <damage> [owner]: a projectile hit, from the player unless another owner is named
                DamagePackage package = new DamagePackage { Damage = int.Parse(a[2]), Owner = GameObject.Find(a.Length > 3 ? a[3] : "Fighter_v2") };
                GameObject.Find(a[1]).GetComponent<DamageManager>().ApplyDamage(package);
                break;
            case "frames":
                frames = int.Parse(a[1]);
                break;
            case "print": // print: runs its frame first, then shows the screen
                SceneManager.Frame();
                Print();
                frames = 0;
                break;
            default:
                throw new ArgumentException("unknown action " + a[0]);
        }
        for (int i = 0; i < frames; i++)
            SceneManager.Frame();
    }

    static void Press(string target, string handler, string[] args)
    {
        GameObject button = GameObject.Find(target) ?? throw new ArgumentException("nothing shown is named " + target);
        foreach (MonoBehaviour m in Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(m => m.gameObject == button))
        {
            MethodInfo method = m.GetType().GetMethod(handler);
            if (method == null)
                continue;
            object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, values, null);
            return;
        }
        throw new ArgumentException(target + " has no handler " + handler);
    }

    static void Print()
    {
        Console.WriteLine("Scene: " + Application.loadedLevelName);
        foreach (Object o in Object.FindObjectsOfType(typeof(Behaviour)))
        {
            if (o is Text t)
                Console.WriteLine($"  {t.gameObject.name}: {t.text}");
            if (o is Slider s)
                Console.WriteLine($"  {s.gameObject.name}: {s.value:0.##}");
            if (o is Image i)
                Console.WriteLine($"  {i.gameObject.name}: {i.sprite?.name} {i.fillAmount:0.##}");
        }
        var shown = Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject.name);
        Console.WriteLine("  Shown: " + string.Join(", ", shown.Where(n => n.EndsWith("Panel") || n == "scroll" || n == "calibrate")));
    }
}
