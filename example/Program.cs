// The start: plays the engine's part. It loads "MainMenu", then reads commands from standard input, one a line:
// load NAME, wait SECONDS, key NAME, click TYPE METHOD, move NAME TARGET, show. An optional argument names a file
// of key=value lines that keeps the player prefs between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, int> Arguments = new Dictionary<string, int> { { "load", 1 }, { "wait", 1 }, { "key", 1 }, { "click", 2 }, { "move", 2 }, { "show", 0 } };
    // The buttons of Unity's default input settings.
    static readonly string[] Buttons = { "Fire1", "Fire2", "Fire3", "Jump", "Submit", "Cancel" };

    public static void Main(string[] args)
    {
        if (args.Length > 0) PlayerPrefs.Open(args[0]);
        Scenes.Register();
        Host.Load("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try { Run(words); }
            catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message); }
        }
    }

    static void Run(string[] words)
    {
        if (!Arguments.TryGetValue(words[0], out int count)) throw new ArgumentException("unknown command " + words[0]);
        if (words.Length <= count) throw new ArgumentException("missing argument to " + words[0]);
        switch (words[0])
        {
            case "load": Host.Load(words[1]); break;
            case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "key":
                if (Enum.TryParse(words[1], out KeyCode key)) Host.Press(key);
                else if (Buttons.Contains(words[1])) Host.Hold(words[1]);
                else throw new ArgumentException("unknown key " + words[1]);
                break;
            case "click": Click(words[1], words[2]); break;
            case "move": Move(words[1], words[2]); break;
            case "show": foreach (string shown in Show()) Console.WriteLine(shown); break;
        }
    }

    /// <summary>A UI button: calls that public method of the scene's component of that type.</summary>
    public static void Click(string type, string method)
    {
        Type script = typeof(QuestManager).Assembly.GetType(type) ?? throw new ArgumentException("unknown type " + type);
        UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(script);
        if (!target) throw new ArgumentException("no active " + type + " in the scene");
        MethodInfo action = script.GetMethod(method, Type.EmptyTypes) ?? throw new ArgumentException("no method " + type + "." + method);
        action.Invoke(target, null);
    }

    /// <summary>Puts an object on the first active object of that name with an enabled collider; one frame follows.</summary>
    public static void Move(string name, string target)
    {
        GameObject mover = Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? throw new ArgumentException("no active " + name);
        Collider onto = Host.Objects.Where(o => o.name == target && o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c && c.enabled);
        if (!onto) throw new ArgumentException("no active " + target + " with a collider");
        mover.transform.position = onto.transform.position;
        Host.Frame();
    }

    /// <summary>The screen: each active object with its text, fill, sounds played and shown touch zones.</summary>
    public static IEnumerable<string> Show()
    {
        List<string> lines = new List<string>();
        foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
        {
            string shown = o.name;
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            AudioSource audio = o.GetComponent<AudioSource>();
            TouchController touch = o.GetComponent<TouchController>();
            if (text && text.text != "") shown += " \"" + text.text.Replace("\n", " ") + "\"";
            if (image && image.fillAmount < 1) shown += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            if (audio && audio.played.Count > 0) shown += " played " + string.Join(",", audio.played.Select(c => c.name));
            if (touch) shown += " zones shown " + string.Join(",", Enumerable.Range(0, touch.touchZones.Length).Where(i => touch.touchZones[i].shown));
            lines.Add(shown);
        }
        return lines.GroupBy(l => l).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
    }
}
