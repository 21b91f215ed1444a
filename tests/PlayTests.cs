/*
 * Drives whole stages, the tutorial and calibration through the engine's frames. Stage loads
 * SampleScene for the song and difficulty put on Select, Program.TapLane and Program.Play feed
 * taps to the four TapZones, and outcomes are read from the Manager, its ComboCount, PlayerPrefs
 * and Engine.sceneName. The tutorial and calibration scenes are assembled inside Engine.Build,
 * with private fields set through Wire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Host
{
    [Fact]
    public void StageReleasesRowsByTheKeysAndJudgesEveryLaneWithTheCharactersMoney()
    {
        PlayerPrefs.SetFloat("Critical", 2f);
        PlayerPrefs.SetFloat("offset", 0.5f);
        PlayerPrefs.SetInt("chara", 4);
        PlayerPrefs.SetInt("nose", 1);
        (Resources.Load("Charts") as Entity_Sheet1).sheets[0].list[0].Offset = 0.25f;
        var manager = Stage(0, 0);
        // Ten notes share 1,000,000 points, 100,000 each; L holds two of them.
        Assert.Equal(10f, manager.Fullcount);
        Assert.Equal(100000, manager.Score);
        Assert.Equal(2, manager.L.AllList.Count);
        float start = Time.time;
        // With these settings the first L note stays hidden until between 1.95 s and 2.05 s.
        Engine.Run(1.95f);
        Assert.False(manager.L.AllList[0].gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.True(manager.L.AllList[0].gameObject.activeSelf);
        var music = manager.GetComponent<AudioSource>();
        // Every lane is tapped each frame until the music starts, which with these settings is
        // about 3.75 s after the stage loaded.
        while (!music.isPlaying)
        {
            Engine.Frame();
            foreach (var lane in Lanes(manager)) Program.TapLane(lane, 0f);
        }
        Assert.Equal(start + 3.75f, Time.time, 1);

        // An all-perfect run with chara 4 earns 56; with nose at 1 neither da nor sa is playing at
        // the end.
        Program.Play(manager, 0f);
        Assert.Equal(10, manager.parfect);
        Assert.Equal(10, manager.combo.maxcombo);
        Assert.Equal(1000000, manager.combo.Score);
        Assert.Equal(56, manager.combo.Saisen);
        Assert.False(manager.da.isPlaying || manager.sa.isPlaying);
    }

    [Fact]
    public void FullComboShowsTheCharacterSavesTheRecordsAndResultGoesBackToSelect()
    {
        Select.names = "Song";
        var manager = Stage(0, 0);
        Program.Play(manager, 0f);
        Assert.True(manager.f.gameObject.activeSelf);
        // Records are keyed by song then difficulty, so song 0 easy writes 00, 00full and 00play;
        // with the default chara the run pays 42.
        Assert.Equal(1, PlayerPrefs.GetInt("00full"));
        Assert.Equal(1000000, PlayerPrefs.GetInt("00"));
        Assert.Equal(1, PlayerPrefs.GetInt("00play"));
        Assert.Equal(42, PlayerPrefs.GetInt("Saisen"));
        Assert.Equal("42円", manager.combo.rewardtext.text);
        // For a 42 payout the ad offer lies between 28 and 42.
        Assert.InRange(manager.combo.Popup.reward, 28, 42);
        var result = manager.result.GetComponent<ResultText>();
        // Only the first text and those from index 3 on are compared.
        Assert.Equal(new[] { "Song", "Max Chain:10", "Score:1000000", "Parfect:10", "Great:0", "Good:0", "Miss:0", "SS" },
            result.components.Where((text, i) => i == 0 || i > 2).Select(text => text.text));
        // After Back, SampleScene stays for at least 1.9 s and Select is loaded by 2.1 s.
        result.Back();
        Engine.Run(1.9f);
        Assert.Equal("SampleScene", Engine.sceneName);
        Engine.Run(0.2f);
        Assert.Equal("Select", Engine.sceneName);
    }

    [Fact]
    public void BackButtonAsksOnceThenStopsThePlayAndLoadsSelect()
    {
        var manager = Stage(0, 0);
        Engine.Run(2.5f);
        // The first Select2 only shows the confirmation text; the second stops play, so note2List
        // no longer changes while the scene waits about 2 s before Select.
        manager.Select2();
        Assert.Equal("もう一回\nタップで\n戻る", manager.backtext.text);
        manager.Select2();
        int waiting = manager.note2List.Count;
        Engine.Run(1.9f);
        Assert.Equal(waiting, manager.note2List.Count);
        Assert.Equal("SampleScene", Engine.sceneName);
        Engine.Run(0.2f);
        Assert.Equal("Select", Engine.sceneName);
    }

    [Fact]
    public void TutorialAdvancesByTapsAndPlaysEachPracticeChartTwiceThenOpensFarm()
    {
        Manager manager = null;
        GameObject panel = null;
        Image titleimg = null;
        // The tutorial scene is the usual SampleScene with Timingstage on, plus the message panel,
        // character and title objects and four sample notes wired into private fields.
        Engine.Build(() =>
        {
            Scenes.BuildSampleScene();
            manager = GameObject.Find("Manager").GetComponent<Manager>();
            manager.Timingstage = true;
            panel = Scenes.Object("TutorialMessage", false);
            var message = Scenes.Add<Message>("Message");
            Wire(message, "text", panel.AddComponent<Text>());
            Wire(message, "panel", panel);
            Wire(message, "manager", manager);
            Wire(manager, "message", message);
            Wire(manager, "tutorialmessage", panel);
            Wire(manager, "charaobj", Scenes.Object("Chara"));
            Wire(manager, "charaimg", Scenes.Add<Image>("CharaImage"));
            Wire(manager, "title", Scenes.Object("Title", false));
            titleimg = Scenes.Add<Image>("TitleImage");
            Wire(manager, "titleimg", titleimg);
            Wire(manager, "titletxt", Scenes.Add<Text>("TitleText"));
            Wire(manager, "notes", Enumerable.Range(0, 4).Select(i => Scenes.Object("Sample" + i, false)).ToArray());
            var loader = Scenes.Add<SceneLoader>("Loader");
            loader.move1 = manager.move1;
            loader.move2 = manager.move2;
            Wire(manager, "loader", loader);
        });
        float brightest = 0f;
        // The loop ends at Farm or after 7200 frames.
        for (int frame = 0; frame < 60 * 120 && Engine.sceneName != "Farm"; frame++)
        {
            // The mouse is down only while the message panel is up, so taps advance the messages
            // while TapLane hits the notes.
            Input.mouseDown = panel.activeSelf;
            Engine.Frame();
            brightest = Math.Max(brightest, titleimg.color.a);
            // No lane may show an active note while a message is on screen.
            Assert.False(panel.activeSelf && Lanes(manager).Any(lane => lane.AllList.Any(note => note.gameObject.activeSelf)));
            foreach (var lane in Lanes(manager)) Program.TapLane(lane, 0f);
        }
        // The title image reaches full alpha at some frame; the tutorial ends at step 37 with 30
        // perfect, no miss and the tutorial flag set.
        Assert.Equal(1f, brightest);
        Assert.Equal(37, manager.tutorialstep);
        Assert.Equal(30, manager.parfect);
        Assert.Equal(0, manager.miss);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal("Farm", Engine.sceneName);
    }

    [Fact]
    public void CalibrationPlaysTheMetronomeAndAHundredUnscoredNotesThenEndsQuietly()
    {
        PlayerPrefs.SetFloat("Delay", 0.5f);
        TimingSceneManager timing = null;
        Engine.Build(() =>
        {
            timing = Scenes.Add<TimingSceneManager>("TimingManager");
            timing.nexttimelist = new List<float>();
            timing.TapNote = Resources.Load("Note/0") as GameObject;
            timing.L = Scenes.Add<TapZone>("L");
            for (int n = 1; n <= 3; n++) Scenes.Add<Animator>("Effect" + n);
        });
        // With Delay at 0.5 the metronome starts between 3.45 s and 3.55 s, with a hundred notes
        // queued on L.
        Engine.Run(3.45f);
        var metronome = timing.GetComponent<AudioSource>();
        Assert.False(metronome.isPlaying);
        Engine.Run(0.1f);
        Assert.True(metronome.isPlaying);
        Assert.Equal(100, timing.L.AllList.Count);
        timing.L.Tap();
        // One tap and 50 seconds leave note1List empty and every note inactive, yet all hundred
        // stay in AllList.
        Engine.Run(50f);
        Assert.Empty(timing.note1List);
        Assert.All(timing.L.AllList, note => Assert.False(note.gameObject.activeSelf));
        Assert.Equal(100, timing.L.AllList.Count);
        // GameEnd reloads Timing, Back loads Select and Back2 loads Speed, each on the next frame.
        timing.GameEnd();
        Engine.Frame();
        Assert.Equal("Timing", Engine.sceneName);
        timing.Back();
        Engine.Frame();
        Assert.Equal("Select", Engine.sceneName);
        timing.Back2();
        Engine.Frame();
        Assert.Equal("Speed", Engine.sceneName);
    }
}
