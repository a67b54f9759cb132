using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as its example does, from the splash, with empty prefs, time at normal
/// speed and a store that answers unpaid. The scripts keep static state, so tests run one at a
/// time.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter screen = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(screen);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GSSInAppPurchases.answersPaid = false;
        Program.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>The lines printed since the last call.</summary>
    protected string Printed()
    {
        string printed = screen.ToString();
        screen.GetStringBuilder().Clear();
        return printed;
    }

    /// <summary>The active object of that name, else the first one made.</summary>
    protected static GameObject Get(string name) => GameObject.Find(name) ?? Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Get(name).activeInHierarchy;

    protected static void StartLevel(int level = 1)
    {
        Run("click Menu PlayButtonClicked", "click Menu LevelButtonClicked " + level, "click Menu SelectButtonClicked", "wait 4.1", "wait 3.1",
            "click UI OkButtonClicked");
    }
}
