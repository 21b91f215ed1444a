using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty world with the example's prefabs and scene builders.</summary>
public abstract class Host
{
    protected Host()
    {
        Engine.Reset();
        Scenes.Register();
        AssistToggle.toggleor = false;
        Advertisement.nextResult = null;
    }

    protected static Entity_Sheet3 Database => Scenes.Database;

    protected static T Load<T>(string scene, string name)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static Manager Stage(int song, int difficulty)
    {
        Select.Snum = song;
        Select.Diffcult = difficulty;
        return Load<Manager>("SampleScene", "Manager");
    }

    protected static TapZone[] Lanes(Manager manager) => new[] { manager.L, manager.ML, manager.MR, manager.R };

    /// <summary>
    /// Plays song 0 easy as the example's player, but lane `lane`'s note at `index` is handed to
    /// `player` each frame while it is that lane's head.
    /// </summary>
    protected static Manager PlayWith(int lane, int index, Action<TapZone, Note> player)
    {
        var manager = Stage(0, 0);
        var note = Lanes(manager)[lane].AllList[index];
        while (!manager.result.activeSelf)
        {
            Engine.Frame();
            foreach (var zone in Lanes(manager))
                if (zone.AllList.Count > 0 && zone.AllList[0] == note) player(zone, note);
                else Program.TapLane(zone, 0f);
        }
        return manager;
    }

    protected static bool Reached(Note note, float offset) => note.gameObject.activeSelf && note.timer >= note.criticaltime / 2 + offset;

    /// <summary>Sets a private [SerializeField] field, as the scene file would.</summary>
    protected static void Wire(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
