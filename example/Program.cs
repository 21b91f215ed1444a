// The start: plays one song from song select to the result screen as a player would, on the
// engine stand-in, and prints the result screen.
// dotnet run --project example -- <song 0-9> <easy|hard> [tap offset in seconds, default 0]
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int song) || song < 0 || song > 9 || (args[1] != "easy" && args[1] != "hard"))
        {
            Console.WriteLine("usage: dotnet run --project example -- <song 0-9> <easy|hard> [tap offset in seconds, default 0]");
            return 2;
        }
        float offset = args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 0f;
        Scenes.Register();
        SceneManager.LoadScene("Select");
        Engine.Frame();
        Scenes.Add<prefcheck>("prefcheck").database = Scenes.Database;
        Engine.Frame();

        var select = GameObject.Find("Select").GetComponent<Select>();
        select.Touch(song);
        if (select.Title.text == "???")
        {
            Console.WriteLine(select.Title.text);
            return 0;
        }
        select.Go();
        if (args[1] == "hard") select.HardSelect();
        else select.EasySelect();
        while (Engine.sceneName != "SampleScene") Engine.Frame();

        var manager = GameObject.Find("Manager").GetComponent<Manager>();
        Play(manager, offset);

        foreach (var text in manager.result.GetComponent<ResultText>().components) Console.WriteLine(text.text);
        Console.WriteLine(manager.combo.saisentext.text);
        Console.WriteLine("Reward: " + manager.combo.rewardtext.text);
        string key = song.ToString() + Select.Diffcult;
        Console.WriteLine("Best score: " + PlayerPrefs.GetInt(key) + ", plays: " + PlayerPrefs.GetInt(key + "play") + ", money: " + PlayerPrefs.GetInt("Saisen"));
        return 0;
    }

    /// <summary>
    /// The player's fingers: each lane's TapZone is tapped when its first note reaches its hit
    /// moment plus offset; a hold is kept pressed to its end. Runs until the result panel shows.
    /// </summary>
    public static void Play(Manager manager, float offset)
    {
        var lanes = new[] { manager.L, manager.ML, manager.MR, manager.R };
        while (!manager.result.activeSelf)
        {
            Engine.Frame();
            foreach (var lane in lanes) TapLane(lane, offset);
        }
        Engine.Frame();
    }

    public static void TapLane(TapZone lane, float offset)
    {
        if (lane.AllList.Count == 0) return;
        var head = lane.AllList[0];
        if (head.gameObject.activeSelf && !head.longnow && head.timer >= head.criticaltime / 2 + offset) lane.Tap();
    }
}
