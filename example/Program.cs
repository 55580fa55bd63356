// The start: plays the engine's part. It loads the saved PlayerPrefs and the "Home" scene, then
// runs frames of 0.1 s of game time while it reads commands from standard input, one a line:
//   click NAME             presses the Button of the active object named NAME
//   TYPE.METHOD [ARG...]   calls that public method, static or on the live TYPE component
//   TYPE.FIELD VALUE       sets that public static field (what the race's own code would set)
//   wait SECONDS           runs frames for that much game time
//   quit                   saves PlayerPrefs and exits (so does the end of input)
// After each frame it prints each active Text whose content changed, as `path: text`, and each
// popup (an object on the GUI's top level) or button that has come into view, as `shown: path`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const float STEP = 0.1f;
    static readonly Dictionary<Text, string> shown_texts = new Dictionary<Text, string>();
    static HashSet<GameObject> shown_objects = new HashSet<GameObject>();

    public static void Main()
    {
        PlayerPrefs.Load(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
        scenes.register();
        SceneManager.LoadScene("Home");
        frame();

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
                frame();
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    static void run(string[] words)
    {
        if (words[0] == "wait")
        {
            float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            for (float t = STEP; t < seconds; t += STEP) frame();
        }
        else if (words[0] == "click")
        {
            var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == words[1] || b.name == words[1] + "(Clone)");
            if (button == null) throw new Exception("no active button " + words[1]);
            button.onClick.Invoke();
        }
        else
        {
            call(words);
        }
    }

    /// <summary>TYPE.METHOD [ARG...]: what a button wired in a scene, or the race's own code, would call.</summary>
    static void call(string[] words)
    {
        int dot = words[0].LastIndexOf('.');
        if (dot < 0) throw new Exception("unknown command " + words[0]);
        var type = typeof(game_controller).Assembly.GetTypes().FirstOrDefault(t => t.FullName == words[0].Substring(0, dot));
        if (type == null) throw new Exception("no type " + words[0].Substring(0, dot));
        var args = words.Skip(1).ToArray();
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == words[0].Substring(dot + 1) && m.GetParameters().Length >= args.Length
                && m.GetParameters().Skip(args.Length).All(p => p.IsOptional));
        var field = type.GetField(words[0].Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
        if (method == null && field != null && args.Length == 1)
        {
            field.SetValue(null, convert(args[0], field.FieldType));
            return;
        }
        if (method == null) throw new Exception("no method " + words[0] + " taking " + args.Length + " arguments");
        object target = null;
        if (!method.IsStatic)
        {
            target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => type.IsInstanceOfType(c));
            if (target == null) throw new Exception("no live " + type.Name);
        }
        var parameters = method.GetParameters();
        var values = parameters.Select((p, i) => i < args.Length ? convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        var result = method.Invoke(target, values);
        if (method.ReturnType != typeof(void)) Console.WriteLine(words[0] + " = " + result);
    }

    static object convert(string word, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, word, true);
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    static void frame()
    {
        Host.Frame(STEP);
        var now_shown = new HashSet<GameObject>(UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject)
            .Concat(UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent != null && t.parent.GetComponent<share_GUI>() != null).Select(t => t.gameObject)));
        foreach (var go in now_shown.Where(g => !shown_objects.Contains(g))) Console.WriteLine("shown: " + path(go));
        shown_objects = now_shown;
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (shown_texts.TryGetValue(text, out var old) && old == text.text) continue;
            shown_texts[text] = text.text;
            Console.WriteLine(path(text.gameObject) + ": " + text.text);
        }
    }

    static string path(GameObject go)
    {
        string path = go.name;
        for (var t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
}
