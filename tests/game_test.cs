using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (singletons, PlayerPrefs, Time): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset world with the example's scenes and prefabs, and reads what the
/// stand-ins print.
/// </summary>
public abstract class game_test : IDisposable
{
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected game_test()
    {
        Host.Reset();
        scenes.register();
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string output { get { return printed.ToString(); } }

    protected static void load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>Home, with the welcome gift already taken (as on a later start).</summary>
    protected static void home_later_start()
    {
        first_bonus_GUI.is_first_bonus = true;
        load("Home");
    }

    protected static void run(float seconds)
    {
        Host.Run(seconds);
    }

    protected static GameObject find(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
            .FirstOrDefault(g => g.name == name || g.name == name + "(Clone)");
    }

    protected static string text(string name)
    {
        return find(name).GetComponent<Text>().text;
    }

    protected static void click(string name)
    {
        find(name).GetComponent<Button>().onClick.Invoke();
    }
}
