using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the player stand-in, with empty PlayerPrefs, and reads
/// what it prints.
/// </summary>
public abstract class GameTest
{
    protected StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        Engine.Clear();
        Application.quitRequested = false;
        AndroidJavaObject.payAnswer = "1";
        foreach (FieldInfo f in typeof(AppMain).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !f.IsLiteral && !f.FieldType.ContainsGenericParameters)
            {
                f.SetValue(null, null);
            }
        }
        Console.SetOut(output);
    }

    /// <summary>
    /// Splash, then the main scene with the menu and the daily bonus window.
    /// </summary>
    protected void StartGame()
    {
        Program.Start();
        Run("wait 2");
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    /// <summary>
    /// What the game printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>
    /// The active T components of the scene, in the order their objects were made.
    /// </summary>
    protected static T[] Active<T>() where T : Component
    {
        return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }
}
