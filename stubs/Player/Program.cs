// Stand-in for the Unity player that hosts the game: it builds the splash scene (Wait) and the main
// scene (AppMain), runs frames of simulated time and takes typed commands in place of touches:
//   wait S | key NAME | click TYPE[#N] METHOD [ARG] | labels (open windows and texts) | quit
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Run(line))
                {
                    break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }

    /// <summary>
    /// The splash scene; its Wait loads the main scene.
    /// </summary>
    public static void Start()
    {
        SceneManager.scenes["main"] = () => new GameObject("AppMain").AddComponent<AppMain>();
        new GameObject("Wait").AddComponent<Wait>();
    }

    /// <summary>
    /// Runs one command; false when the player stops.
    /// </summary>
    public static bool Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.Length == 0 ? "" : w[0])
        {
            case "wait":
                for (int i = (int)Math.Round(double.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !Application.quitRequested; i--)
                {
                    Engine.Step();
                }
                break;
            case "key":
                Engine.Step(Enum.Parse<KeyCode>(w[1]));
                break;
            case "click":
                string[] target = w[1].Split('#');
                Component c = Engine.objects.Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.components).Where(k => k.GetType().Name == target[0])
                    .ElementAtOrDefault(target.Length > 1 ? int.Parse(target[1]) : 0);
                if (c == null)
                {
                    Console.WriteLine("no active " + w[1]);
                    break;
                }
                Engine.Call(c, w[2], w.Length > 3 ? w[3] : null);
                Engine.Step();
                break;
            case "labels":
                foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
                {
                    if (g.GetComponent<UIPanel>() != null)
                    {
                        Console.WriteLine("window " + PathOf(g.transform));
                    }
                    string text = g.GetComponent<UILabel>()?.text ?? g.GetComponent<TextMesh>()?.text;
                    if (!string.IsNullOrEmpty(text))
                    {
                        Console.WriteLine(PathOf(g.transform) + ": " + text);
                    }
                }
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Console.WriteLine("commands: wait S | key NAME | click TYPE[#N] METHOD [ARG] | labels | quit");
                break;
        }
        return !Application.quitRequested;
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
