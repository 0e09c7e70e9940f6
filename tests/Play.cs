// Shared steps for the tests: fresh state, and the player's moves through the example's scenes.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        QuestManager.skipvalue = 0;
        PlayVideo.firstLaunch = true;
        gameplay.count = 0;
        Host.log.Clear();
        Program.Inspector.Clear();
        Scenes.Register();
    }

    protected static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

    protected static GameObject Active(string name) { return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

    protected static bool Shown(string name) { return Active(name) != null; }

    protected static string TextOf(string name) { return Active(name).GetComponentInChildren<UnityEngine.UI.Text>().text; }

    protected static bool Logged(string line) { return Host.log.Contains(line); }

    /// <summary>Loads the level with that quest saved, and runs its first frame.</summary>
    protected static QuestManager Level(int quest)
    {
        PlayerPrefs.SetInt("Quest", quest);
        Host.Load("MainScene");
        Host.Frame();
        return Find<QuestManager>();
    }

    /// <summary>Loads the level, waits out the cutscene and the OK button, and presses OK.</summary>
    protected static QuestManager Playing(int quest)
    {
        QuestManager qm = Level(quest);
        Host.Run(7.1f);
        Program.Click("QuestManager", "StartOk");
        return qm;
    }

    protected static void Smash(string prop, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Program.Move("Hero", prop);
            Host.Run(0.1f);
        }
    }
}
