/*
 * Checks the menu and settings components one at a time, each on an empty world from the Host
 * constructor. A test adds only the objects a component reads with Scenes.Add or Scenes.Object,
 * fills its fields by hand and calls its button methods directly. Engine.Frame and Engine.Run
 * advance the world. Results are read back from PlayerPrefs, activeSelf, text fields and
 * Engine.sceneName, which stays null until a scene load takes effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    /// <summary>
    /// Builds a SceneLoader with the two sliding panels and a hidden Panel, and runs one frame
    /// before returning it, as a loader in a running scene would have had.
    /// </summary>
    static SceneLoader Loader()
    {
        var loader = Scenes.Add<SceneLoader>("Loader");
        var panels = Scenes.Panels();
        loader.move1 = panels[0];
        loader.move2 = panels[1];
        loader.panel = Scenes.Object("Panel", false);
        Engine.Frame();
        return loader;
    }

    [Fact]
    public void TitleIgnoresEarlyTapsThenOpensTutorialOnFirstRunAndFarmLater()
    {
        var loader = Loader();
        loader.Titlemove();
        Engine.Frame();
        // A Titlemove within the first second does nothing, so no scene load has happened yet.
        Assert.Null(Engine.sceneName);
        Engine.Run(1f);
        // After a second the tap loads Timing on the next frame while the tutorial flag is 0.
        loader.Titlemove();
        Engine.Frame();
        Assert.Equal("Timing", Engine.sceneName);

        // With tutorial at 1 the tap first slides move1 and move2 out to x = -4.45 and 4.45;
        // sceneName still shows the earlier Timing at 1.9 s and turns to Farm by 2.1 s.
        PlayerPrefs.SetInt("tutorial", 1);
        loader = Loader();
        Engine.Run(1f);
        loader.Titlemove();
        Engine.Run(1.9f);
        Assert.Equal(-4.45f, loader.move1.transform.position.x, 2);
        Assert.Equal(4.45f, loader.move2.transform.position.x, 2);
        Assert.Equal("Timing", Engine.sceneName);
        Engine.Run(0.2f);
        Assert.Equal("Farm", Engine.sceneName);
    }

    [Theory]
    [InlineData("Select", "Select", false)]
    [InlineData("Timing", "Timing", false)]
    [InlineData("Setting", "Setting", false)]
    [InlineData("Speed", "Speed", false)]
    [InlineData("Farm", "Farm", false)]
    [InlineData("Story", "Story", true)]
    [InlineData("Colection", "Colection", true)]
    [InlineData("Chara", "Chara", true)]
    [InlineData("Note", "Note", true)]
    [InlineData("Select2", "Select", true)]
    [InlineData("Setting2", "Setting", true)]
    [InlineData("timing", "Timing", true)]
    [InlineData("Farm2", "Farm", true)]
    public void SceneButtonsLoadAtOnceOrAfterThePanelsSlideOut(string button, string scene, bool slides)
    {
        var loader = Loader();
        // Each row names a public SceneLoader method called by reflection; several names differ
        // from their scenes, e.g. Select2 loads Select and timing loads Timing.
        typeof(SceneLoader).GetMethod(button).Invoke(loader, null);
        Engine.Frame();
        // Sliding buttons bring move1 to x = -4.45 within 1.9 s and load the scene around 2 s; the
        // rest load on the very next frame.
        if (slides)
        {
            Engine.Run(1.9f);
            Assert.Equal(-4.45f, loader.move1.transform.position.x, 2);
            Assert.Null(Engine.sceneName);
            Engine.Run(0.1f);
        }
        Assert.Equal(scene, Engine.sceneName);
    }

    [Fact]
    public void SkipAndCloseShowAndHideThePanelAndResetDeletesEveryKey()
    {
        var loader = Loader();
        loader.skip();
        Assert.True(loader.panel.activeSelf && loader.tapor);
        // close undoes both panel and tapor; resetbotton then clears int and float keys alike,
        // which read back as their default 0.
        loader.close();
        Assert.False(loader.panel.activeSelf || loader.tapor);
        PlayerPrefs.SetInt("tutorial", 1);
        PlayerPrefs.SetFloat("Delay", 0.5f);
        loader.resetbotton();
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Delay"));
    }

    [Fact]
    public void DelayStepsByHundredthsWithinLimitsAndTakesTypedValue()
    {
        var draw = Scenes.Add<TimingDraw>("TimingDraw");
        draw.text = draw.gameObject.AddComponent<Text>();
        Engine.Frame();
        // Each Up adds 0.01 and the text shows three decimals: two presses from 0 give 0.020.
        draw.Up();
        draw.Up();
        Assert.Equal("0.020", draw.text.text);
        // 1.5 is the upper limit, so Up leaves it showing 1.500; -1.5 is the lower limit that Down
        // keeps.
        PlayerPrefs.SetFloat("Delay", 1.5f);
        draw.Up();
        Assert.Equal("1.500", draw.text.text);
        PlayerPrefs.SetFloat("Delay", -1.5f);
        draw.Down();
        Assert.Equal(-1.5f, PlayerPrefs.GetFloat("Delay"));
        draw.zero();
        Assert.Equal("0.000", draw.text.text);

        // prefset parses the InputField text into Delay; no frame is needed.
        var prefs = Scenes.Add<plefs>("plefs");
        prefs.text = prefs.gameObject.AddComponent<InputField>();
        prefs.text.text = "0.25";
        prefs.prefset();
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("Delay"));
    }

    [Fact]
    public void SpeedAndOffsetStepWithinLimits()
    {
        var speed = Scenes.Add<Speedsetting>("Speed");
        speed.text = speed.gameObject.AddComponent<Text>();
        speed.text2 = Scenes.Add<Text>("Offset");
        Engine.Frame();
        // With no Critical stored the first frame shows 1.5; three Ups of 0.05 reach 1.65, saved
        // to Critical.
        Assert.Equal("1.5", speed.text.text);
        speed.Up();
        speed.Up();
        speed.Up();
        Assert.Equal("1.65", speed.text.text);
        Assert.Equal(1.65f, PlayerPrefs.GetFloat("Critical"), 3);
        // 0.5 is the floor for Down and zero restores 1.5; the offset steps by 0.01, shows two
        // decimals and stops at 2 going up.
        PlayerPrefs.SetFloat("Critical", 0.5f);
        speed.Down();
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Critical"));
        speed.zero();
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("Critical"));
        speed.Down2();
        Assert.Equal("-0.01", speed.text2.text);
        PlayerPrefs.SetFloat("offset", 2f);
        speed.Up2();
        Assert.Equal(2f, PlayerPrefs.GetFloat("offset"));
        speed.zero2();
        Assert.Equal("0.00", speed.text2.text);
    }

    [Fact]
    public void HitSoundSettingShowsAndFlipsAndAssistIsRead()
    {
        // nose at 1 shows the off toggle and hides the on toggle; each sechanges flips the key
        // between 1 and 0.
        PlayerPrefs.SetInt("nose", 1);
        var se = Scenes.Add<sechange>("SE");
        se.ontoggle = Scenes.Object("On");
        se.offtoggle = Scenes.Object("Off", false);
        Engine.Frame();
        Assert.False(se.ontoggle.activeSelf);
        Assert.True(se.offtoggle.activeSelf);
        se.sechanges();
        Assert.Equal(0, PlayerPrefs.GetInt("nose"));
        se.sechanges();
        Assert.Equal(1, PlayerPrefs.GetInt("nose"));

        // togglecheck copies isOn into the static toggleor, which the Host constructor puts back
        // to false before each test.
        var assist = Scenes.Add<AssistToggle>("Assist");
        assist.toggle = assist.gameObject.AddComponent<Toggle>();
        assist.toggle.isOn = true;
        assist.togglecheck();
        Assert.True(AssistToggle.toggleor);
    }

    [Fact]
    public void PagesTurnWithOneBasedCounterAndSwapBackOnFirstPage()
    {
        var pager = Scenes.Add<slidemove>("Pager");
        pager.text = pager.gameObject.AddComponent<Text>();
        pager.pages = new[] { Scenes.Object("Page1"), Scenes.Object("Page2", false), Scenes.Object("Page3", false) };
        pager.back = Scenes.Object("Back");
        pager.left = Scenes.Object("Left", false);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("gazou99"));
        Assert.Equal(1, PlayerPrefs.GetInt("gazou100"));
        // The counter is one-based; leaving page 1 hides it and back and shows the left arrow.
        pager.rightslide();
        Assert.Equal("2", pager.text.text);
        Assert.True(pager.pages[1].activeSelf && pager.left.activeSelf);
        Assert.False(pager.pages[0].activeSelf || pager.back.activeSelf);
        // With three pages, extra right slides stop at 3 and extra left slides stop at 1, where
        // back returns and left hides again.
        pager.rightslide();
        pager.rightslide();
        Assert.Equal("3", pager.text.text);
        pager.leftslide();
        pager.leftslide();
        pager.leftslide();
        Assert.Equal("1", pager.text.text);
        Assert.True(pager.pages[0].activeSelf && pager.back.activeSelf);
        Assert.False(pager.left.activeSelf);
    }

    [Fact]
    public void DefaultUnlocksSetTheFixedRows()
    {
        // prefcheck sets these keys to 1 on its first frame; Rhythm_Game is left unset and reads
        // 0.
        Scenes.Add<prefcheck>("prefcheck").database = Database;
        Engine.Frame();
        foreach (var key in new[] { "chara0", "gazou99", "gazou100", "skin0", "music0", "music1", "music2", "music5", "music6" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(0, PlayerPrefs.GetInt("Rhythm_Game"));
    }

    [Fact]
    public void LinkIsHandedToOpenURL()
    {
        // OpenURL records the address in openedURL instead of opening it, so it can be read back.
        var link = Scenes.Add<LaunchURL>("Link");
        link.URL = "https://example.com/";
        link.urlLinkOrWeb();
        Assert.Equal("https://example.com/", Application.openedURL);
    }
}
