// The host's part of Unity: the note prefabs as their inspector sets them, and the objects of the
// Select and SampleScene scenes with the fields their scripts read, as Unity would load them from
// the scene files.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each read calls Resources.Load again, so Register's loop condition and each builder look the
    /// asset up anew. The as cast gives null if the asset is not an Entity_Sheet3.
    /// </summary>
    public static Entity_Sheet3 Database => Resources.Load("database") as Entity_Sheet3;

    /// <summary>Registers every skin's note prefabs, its pop-up prefab and the builders of the two scenes.</summary>
    public static void Register()
    {
        // There is one set of prefabs per row of the fourth sheet's list. For skin 2 the keys are
        // Note/2, Shake/2, Slide/2, Hold/20 (head), Hold/21 (end) and NoteSkin/2.
        for (int skin = 0; skin < Database.sheets[3].list.Count; skin++)
        {
            Resources.Add("Note/" + skin, NotePrefab("Note"));
            var shake = NotePrefab("Note");
            // A shake note is the same Note-tagged prefab as a plain note; only shakenote tells
            // the two apart.
            shake.GetComponent<Note>().shakenote = true;
            Resources.Add("Shake/" + skin, shake);
            Resources.Add("Slide/" + skin, NotePrefab("Slide"));
            var hold = NotePrefab("Long");
            hold.GetComponent<Note>().Long = true;
            // The LineRenderer sits on the hold itself, so Instantiate remaps each copy's line
            // field to that copy's own renderer rather than the prefab's.
            hold.GetComponent<Note>().line = hold.AddComponent<LineRenderer>();
            Resources.Add("Hold/" + skin + "0", hold);
            var holdEnd = NotePrefab("Untagged");
            // The hold's end uses the Untagged prefab and is stored under suffix 1, next to its
            // head under suffix 0.
            holdEnd.GetComponent<Note>().LongFinOR = true;
            Resources.Add("Hold/" + skin + "1", holdEnd);
            Resources.Add("NoteSkin/" + skin, Object("NoteSkin"));
        }
        // Loading a scene by name runs its builder at the end of that frame, inside Engine.Build,
        // so every Awake sees all the fields the builder sets.
        Engine.scenes["Select"] = BuildSelect;
        Engine.scenes["SampleScene"] = BuildSampleScene;
    }

    static GameObject NotePrefab(string tag)
    {
        // Prefabs start inactive because Awaken skips inactive objects, so adding Note here runs
        // no Awake. Copies keep activeSelf false until the game shows them.
        var prefab = Object("Note", false);
        prefab.tag = tag;
        var note = prefab.AddComponent<Note>();
        note.noteOR = true;
        // These are three null slots; no effect animators are attached to the prefab.
        note.Effects = new Animator[3];
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    public static GameObject Object(string name, bool active = true)
    {
        // Every new GameObject joins Engine.objects, so a builder's objects make up the scene, and
        // GameObject.Find reaches the active ones by name.
        var o = new GameObject(name);
        // A new object is already active, so only false changes anything here.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// On an active object outside a build, AddComponent wakes a MonoBehaviour at once. Inside the
    /// two scene builders the wake-up waits until Build finishes.
    /// </summary>
    public static T Add<T>(string name, bool active = true) where T : Component => Object(name, active).AddComponent<T>();

    /// <summary>The two panels that slide in at Start and out before a scene changes.</summary>
    public static Move[] Panels()
    {
        // The order matters: BuildSampleScene takes element 0 as move1 and element 1 as move2.
        return new[] { Add<Move>("Panel1"), Add<Move>("Panel2") };
    }

    public static void BuildSelect()
    {
        var select = Add<Select>("Select");
        select.database = Database;
        select.assist = Add<AssistToggle>("Assist");
        select.assist.toggle = select.assist.gameObject.AddComponent<Toggle>();
        select.Dpanel = Object("Dpanel", false);
        select.particle1 = Add<ParticleSystem>("Particle1");
        select.particle2 = Add<ParticleSystem>("Particle2");
        select.particleobj = Add<ParticleSystem>("Particle");
        select.EasyButton = Object("EasyButton");
        select.HardButton = Object("HardButton");
        select.Easy = Add<Text>("Easy");
        select.Hard = Add<Text>("Hard");
        select.Title = Add<Text>("Title");
        select.name1 = Add<Text>("name1");
        select.name2 = Add<Text>("name2");
        select.name3 = Add<Text>("name3");
        select.highscore = Add<Text>("highscore");
        select.difficult = Add<Text>("difficult");
        select.title = Add<Text>("title");
        select.artist = Add<Text>("artist");
        select.difficulty = Add<Text>("difficulty");
        // Music, at index 2, is already playing before the scene's scripts wake.
        select.audios = new[] { Add<AudioSource>("Decide"), Add<AudioSource>("Voice"), Add<AudioSource>("Music") };
        select.audios[2].Play();
        select.move = Panels();
        select.Titleobj = Object("Titleobj", false);
        select.artistobj = Object("artistobj", false);
        select.difficultyobj = Object("difficultyobj", false);
        select.reimu = Object("reimu", false);
        select.marisa = Object("marisa", false);
        select.magiccircle = Object("MagicCircle");
        select.detiel = Object("Detail", false);
        select.fullobj1 = Object("FullCombo1", false);
        select.fullobj2 = Object("FullCombo2", false);
    }

    public static void BuildSampleScene()
    {
        var manager = Add<Manager>("Manager");
        manager.database = Database;
        manager.nexttimelist = new List<float>();
        manager.image = Add<Image>("Background");
        manager.L = Add<TapZone>("L");
        manager.ML = Add<TapZone>("ML");
        manager.MR = Add<TapZone>("MR");
        manager.R = Add<TapZone>("R");
        var lanes = new[] { Add<Animator>("ShineL"), Add<Animator>("ShineML"), Add<Animator>("ShineMR"), Add<Animator>("ShineR") };
        // Manager hands shine[3] to lane L and shine[0] to lane R.
        manager.shine = Enumerable.Range(0, 4).Select(i =>
        {
            // Every Shine gets all four lane animators in L, ML, MR, R order. Only or differs,
            // from 3 for Shine0 down to 0 for Shine3.
            var shine = Add<Shine>("Shine" + i);
            shine.or = 3 - i;
            shine.L = lanes[0];
            shine.ML = lanes[1];
            shine.MR = lanes[2];
            shine.R = lanes[3];
            return shine;
        }).ToArray();
        // The twelve Effect animators exist only as named objects; nothing here keeps a reference
        // to them, so only a search by name reaches them.
        for (int n = 1; n <= 12; n++) Add<Animator>("Effect" + n);
        Add<Camera>("Main Camera");
        manager.da = Add<AudioSource>("da");
        manager.sa = Add<AudioSource>("sa");
        manager.ScoreText = Add<Text>("ScoreText");
        manager.move = Panels();
        manager.move1 = manager.move[0];
        manager.move2 = manager.move[1];
        manager.back = Object("Back");
        manager.backtext = manager.back.AddComponent<Text>();
        // It starts hidden; fullcombochara.effect activates it on a full combo.
        manager.f = Add<fullcombochara>("FullComboChara", false);
        var combo = Add<ComboCount>("ComboCount");
        combo.text = Add<Text>("Combo");
        combo.Scoretext = Add<Text>("Score");
        combo.saisentext = Add<Text>("Money");
        combo.rewardtext = Add<Text>("Reward");
        manager.combo = combo;
        // Result starts hidden. Program.Play runs frames until it becomes active, then prints the
        // ten ResultText components in order.
        manager.result = Object("Result", false);
        var result = manager.result.AddComponent<ResultText>();
        result.components = Enumerable.Range(0, 10).Select(n => Add<Text>("ResultText" + n)).ToArray();
        result.Combo = combo;
        result.manager = manager;
        result.move = manager.move;
        combo.Popup = Add<SaisenRewardAd>("AdButton");
        // Parenting the ad button under Result makes it inactive in hierarchy while Result is
        // hidden. Until the results show, its scripts neither start nor update, and
        // GameObject.Find misses it.
        combo.Popup.transform.parent = manager.result.transform;
        combo.Popup.text = Add<Text>("Offer");
        combo.Popup.text2 = Add<Text>("AdResult");
    }
}
