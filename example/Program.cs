// The start: plays the engine's part. It loads "MainMenu", then reads commands from standard input, one a line:
// load NAME, wait SECONDS, key NAME, click TYPE METHOD, move NAME TARGET, set TYPE FIELD VALUE, show [NAME]. An
// optional argument names a file of key=value lines that keeps the player prefs between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, int> Arguments = new Dictionary<string, int> { { "load", 1 }, { "wait", 1 }, { "key", 1 }, { "click", 2 }, { "move", 2 }, { "set", 3 }, { "show", 0 } };
    // The buttons of Unity's default input settings.
    static readonly string[] Buttons = { "Fire1", "Fire2", "Fire3", "Jump", "Submit", "Cancel" };
    /// <summary>The Inspector values given by set, by field (reflected from the TYPE named), given to each scene before it wakes.</summary>
    public static readonly Dictionary<FieldInfo, object> Inspector = new Dictionary<FieldInfo, object>();

    public static void Main(string[] args)
    {
        if (args.Length > 0) PlayerPrefs.Open(args[0]);
        Scenes.Register();
        Host.Load("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try { Run(words); }
            catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message); }
        }
    }

    static void Run(string[] words)
    {
        if (!Arguments.TryGetValue(words[0], out int count)) throw new ArgumentException("unknown command " + words[0]);
        // The last argument takes the rest of the line, so a name may hold spaces.
        words = string.Join(" ", words).Split(' ', Math.Max(count, 1) + 1);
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
            case "set": Set(words[1], words[2], words[3]); break;
            case "show": foreach (string shown in Show(words.Length > 1 ? words[1] : null)) Console.WriteLine(shown); break;
        }
    }

    /// <summary>A UI button: calls that public method of the scene's component of that type.</summary>
    public static void Click(string type, string method)
    {
        Type script = Script(type);
        UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(script);
        if (!target) throw new ArgumentException("no active " + type + " in the scene");
        MethodInfo action = script.GetMethod(method, Type.EmptyTypes) ?? throw new ArgumentException("no method " + type + "." + method);
        action.Invoke(target, null);
    }

    /// <summary>An Inspector value: that public field of the scene's TYPE components, now and in each later scene.</summary>
    public static void Set(string type, string field, string value)
    {
        Type script = Script(type);
        FieldInfo member = script.GetField(field, BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException("no field " + type + "." + field);
        Inspector[member] = Convert.ChangeType(value, member.FieldType, CultureInfo.InvariantCulture);
        Inspect();
    }

    /// <summary>Gives the scene's components, inactive ones too, the Inspector values set so far.</summary>
    public static void Inspect()
    {
        foreach (KeyValuePair<FieldInfo, object> setting in Inspector)
            foreach (GameObject o in Host.Objects)
                foreach (Component c in o.GetComponents<Component>().Where(setting.Key.ReflectedType.IsInstanceOfType)) setting.Key.SetValue(c, setting.Value);
    }

    static Type Script(string type)
    {
        return typeof(QuestManager).Assembly.GetType(type) ?? throw new ArgumentException("unknown type " + type);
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

    /// <summary>The screen: the skybox, each active object with its text, fill, light, sounds played and shown touch
    /// zones; with a name, only the objects of that name, each with its world position.</summary>
    public static IEnumerable<string> Show(string name = null)
    {
        List<string> lines = new List<string>();
        if (name == null && RenderSettings.skybox) lines.Add("skybox " + RenderSettings.skybox.name);
        foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy && (name == null || o.name == name)))
        {
            string shown = o.name;
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            AudioSource audio = o.GetComponent<AudioSource>();
            TouchController touch = o.GetComponent<TouchController>();
            Light light = o.GetComponent<Light>();
            if (text && text.text != "") shown += " \"" + text.text.Replace("\n", " ") + "\"";
            if (image && image.fillAmount < 1) shown += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            if (light && light.intensity < 1) shown += " intensity " + light.intensity.ToString("0.00", CultureInfo.InvariantCulture);
            if (audio && audio.played.Count > 0) shown += " played " + string.Join(",", audio.played.Select(c => c.name));
            if (touch) shown += " zones shown " + string.Join(",", Enumerable.Range(0, touch.touchZones.Length).Where(i => touch.touchZones[i].shown));
            Vector3 at = o.transform.position;
            if (name != null) shown += " at (" + string.Join(", ", new[] { at.x, at.y, at.z }.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture))) + ")";
            lines.Add(shown);
        }
        return lines.GroupBy(l => l).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
    }
}
