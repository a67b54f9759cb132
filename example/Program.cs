// The host's part, which the Unity editor and player do for the game: registers the scenes, loads
// the splash, and turns each typed command into what a tap, a key or the physics would send.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        SceneManager.Register(0, "Splash", Scenes.Splash);
        SceneManager.Register(1, "MainMenu", Scenes.MainMenu);
        SceneManager.Register(2, "GamePlay", Scenes.GamePlay);
        SceneManager.LoadScene(0);
        Frame();
    }

    /// <summary>click OBJ METHOD [VALUE] | key KEY | wait SECONDS | enter|stay|exit TRIGGER OTHER</summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length >= 3 && words[0] == "click")
            {
                Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                Frame();
            }
            else if (words.Length == 2 && words[0] == "key")
            {
                Input.held.Add(Enum.Parse<KeyCode>(words[1]));
                Frame();
                Input.held.Clear();
            }
            else if (words.Length == 2 && words[0] == "wait")
            {
                for (int n = (int)Math.Round(float.Parse(words[1]) / Engine.Step); n > 0; n--)
                {
                    Frame();
                }
            }
            else if (words.Length == 3 && (words[0] == "enter" || words[0] == "stay" || words[0] == "exit"))
            {
                Collider other = Find(words[2]).GetComponent<Collider>() ?? throw new ArgumentException(words[2] + " has no collider");
                Find(words[1]).SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), other);
                Frame();
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("[error] unknown command: " + line);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("[error] " + e.Message);
        }
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>One frame; a loading screen that shows calls LoadSceneRequest, as its animation's
    /// event does in the editor.</summary>
    static void Frame()
    {
        Engine.Frame();
        GameObject loading = GameObject.Find("loading");
        if (loading != null)
        {
            loading.SendMessage("LoadSceneRequest");
        }
    }
}
