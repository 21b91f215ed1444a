/*
 * Drives the game's screen and effect components: each test builds objects with Scenes, fills the
 * public fields a component reads, then advances Engine.Frame or Engine.Run and checks sprites,
 * texts, scales, positions and PlayerPrefs. Several tests check one component's effect through
 * another, such as a stored image or skin showing up in Stage(0, 0). A frame is run before most
 * calls so the component's own setup has happened first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Host
{
    /// <summary>
    /// All-zero scale that starts panels collapsed, so a later scale of 1 shows they opened.
    /// </summary>
    static readonly Vector3 Zero = new Vector3(0, 0, 0);

    [Fact]
    public void CollectionShowsEarnedImagesEnlargesThemAndSetsThePlayBackground()
    {
        // Marks gazou5 as earned; the assertions show thumbnail number 4 reads this key, while
        // number 5 stays on the hatena placeholder.
        PlayerPrefs.SetInt("gazou5", 1);
        // The viewer starts inactive and at scale zero, so the test can see detiel both reveal it
        // and grow it.
        var chenger = Scenes.Add<ImageChenger>("Enlarged", false);
        chenger.transform.localScale = Zero;
        chenger.database = Database;
        chenger.image = Scenes.Add<Image>("EnlargedImage");
        chenger.imagebig = Scenes.Add<Image>("BigImage");
        chenger.big = Scenes.Object("BigView", false);
        chenger.text1 = Scenes.Add<Text>("Illustrator");
        chenger.text2 = Scenes.Add<Text>("Sns");
        ImageScript Thumbnail(int number)
        {
            var thumbnail = Scenes.Add<ImageScript>("Thumbnail" + number);
            thumbnail.database = Database;
            thumbnail.sheetnumber = 2;
            thumbnail.number = number;
            thumbnail.image = thumbnail.gameObject.AddComponent<Image>();
            thumbnail.panel = chenger.gameObject;
            thumbnail.ImageSwitcher = chenger;
            thumbnail.illustrator = "Illustrator";
            return thumbnail;
        }
        var earned = Thumbnail(4);
        var hidden = Thumbnail(5);
        Engine.Frame();
        Assert.Equal("RewardImage/gazou5", earned.image.sprite.name);
        Assert.Equal("RewardImage/hatena", hidden.image.sprite.name);
        // Tapping a locked thumbnail must leave the viewer closed.
        hidden.detiel();
        Assert.False(chenger.gameObject.activeSelf);
        earned.detiel();
        // A 0.25 run is enough for the viewer to reach full scale and show the earned sprite and
        // its illustrator.
        Engine.Run(0.25f);
        Assert.Equal(1f, chenger.transform.localScale.x, 3);
        Assert.Equal("RewardImage/gazou5", chenger.image.sprite.name);
        Assert.Equal("Illustrator", chenger.text1.text);
        chenger.full();
        Assert.True(chenger.big.activeSelf);
        Assert.Same(chenger.image.sprite, chenger.imagebig.sprite);
        chenger.small();
        Assert.False(chenger.big.activeSelf);
        // Calling set before back is what makes the stage use this image as its background.
        // Stage(0, 0) checks this once the viewer has closed and shrunk to zero.
        chenger.set();
        chenger.back();
        Engine.Run(0.25f);
        Assert.False(chenger.gameObject.activeSelf);
        Assert.Equal(0f, chenger.transform.localScale.x, 3);
        Assert.Equal("RewardImage/gazou5", Stage(0, 0).image.sprite.name);
    }

    [Fact]
    public void SkinPagerMovesOnlyOntoUnlockedSkinsAndSetsTheSkinManagerLoads()
    {
        // Page 1 starts inactive and the set panel starts at scale zero, so the page switch and
        // the pop-up can both be measured.
        var pager = Scenes.Add<slidemoveNote>("SkinPager");
        pager.database = Database;
        pager.pages = new[] { Scenes.Object("Skin0"), Scenes.Object("Skin1", false) };
        pager.panel = Scenes.Object("SetPanel");
        pager.panel.transform.localScale = Zero;
        pager.paneltext = Scenes.Add<Text>("SetText");
        Engine.Frame();
        // With only skin0 set, rightslide stays on page 0 because skin1 is still locked.
        PlayerPrefs.SetInt("skin0", 1);
        pager.rightslide();
        Assert.Equal(0, pager.pagenumber);
        PlayerPrefs.SetInt("skin1", 1);
        pager.rightslide();
        Assert.Equal(1, pager.pagenumber);
        Assert.True(pager.pages[1].activeSelf);
        Assert.False(pager.pages[0].activeSelf);
        // set stores the page number in the skin key. The confirmation panel is full size by 0.1
        // and has shrunk back to zero by 0.6.
        pager.set();
        Assert.Equal(1, PlayerPrefs.GetInt("skin"));
        Engine.Run(0.1f);
        Assert.Equal("セットしました", pager.paneltext.text);
        Assert.Equal(1f, pager.panel.transform.localScale.x, 3);
        Engine.Run(0.5f);
        Assert.Equal(0f, pager.panel.transform.localScale.x, 3);
        pager.leftslide();
        Assert.Equal(0, pager.pagenumber);
        (Resources.Load("Note/1") as GameObject).name = "Skin1Note";
        // Renaming the loaded Note/1 prefab lets the clone name show that the stage's notes follow
        // the stored skin 1.
        Assert.Equal("Skin1Note(Clone)", Stage(0, 0).note1List[0].name);
    }

    [Fact]
    public void MyRoomCharacterLoadsItsFacesWalksInALoopAndHopsOnATap()
    {
        // Character 3 gives base sprite Image/30 and puts Image/34 in face slot 3.
        PlayerPrefs.SetInt("chara", 3);
        var room = new GameObject("Character", typeof(RectTransform)).AddComponent<MyroomImage>();
        room.rect = (RectTransform)room.transform;
        room.camera = Scenes.Add<Camera>("Main Camera");
        room.thisimage = room.gameObject.AddComponent<Image>();
        room.face = new Sprite[4];
        Engine.Frame();
        Assert.Equal("Image/30", room.thisimage.sprite.name);
        Assert.Equal("Image/34", room.face[3].name);
        Assert.True(room.rot);
        // rot is true during the first walk, and a tap then is ignored, so tapor stays false.
        // After 0.6 the walk stops and a tap hops.
        room.tap();
        Assert.False(room.tapor);
        Engine.Run(0.6f);
        Assert.False(room.rot);
        room.tap();
        Assert.True(room.tapor);
        Assert.Contains(room.thisimage.sprite, room.face);
        // The face lasts under 0.35 before the base sprite returns. A further 4.1 carries the walk
        // to the x read here.
        Engine.Run(0.35f);
        Assert.Equal("Image/30", room.thisimage.sprite.name);
        float target = room.x;
        Engine.Run(4.1f);
        Assert.Equal(target, room.transform.position.x, 2);
    }

    [Fact]
    public void NewCompanionSlidesInSpinsThenIsAnnouncedAndBobs()
    {
        var boss = new GameObject("Boss", typeof(RectTransform)).AddComponent<Boss>();
        boss.gameObject.AddComponent<Image>();
        boss.database = Database;
        boss.back = Scenes.Add<Image>("BossBack");
        boss.image = Scenes.Add<Image>("Flash");
        boss.text = new[] { Scenes.Object("Text1", false), Scenes.Object("Text2", false) };
        boss.bottan = new[] { Scenes.Object("Button1", false), Scenes.Object("Button2", false) };
        boss.textsita = Scenes.Add<Text>("Announce");
        boss.transform.position = new Vector3(10, 0, 0);
        Engine.Frame();
        Assert.Equal("Image/10", boss.GetComponent<Image>().sprite.name);
        // appear(2) slides the boss from x 10 to 0 within 0.55, then spins to 1440 degrees (four
        // turns) by 1.1. Companion 2 uses text[1] and bottan[1], one less than the argument.
        boss.appear(2);
        Engine.Run(0.55f);
        Assert.Equal(0f, boss.transform.position.x, 3);
        Engine.Run(0.55f);
        Assert.Equal(1440f, boss.transform.eulerAngles.y, 1);
        Assert.Equal("アキが仲間になった！", boss.textsita.text);
        Assert.True(boss.text[1].activeSelf && boss.bottan[1].activeSelf);
        Assert.Equal("Image/04", boss.GetComponent<Image>().sprite.name);
        // After the spin the boss bobs off y 0 and the flash image has faded to alpha 0.
        Engine.Run(0.25f);
        Assert.NotEqual(0f, boss.transform.position.y);
        Assert.Equal(0f, boss.image.color.a);
    }

    [Fact]
    public void RewardPopUpsShowForFourSecondsThenShrinkAndSetTheCharacterGoing()
    {
        var reward = new GameObject("Reward", typeof(RectTransform)).AddComponent<rewardeffect>();
        reward.gameObject.AddComponent<Image>();
        reward.transform.localScale = Zero;
        reward.parent = Scenes.Object("PopUp");
        reward.chara = Scenes.Add<Chara>("Chara");
        reward.text = Scenes.Add<Text>("Heading");
        reward.text2 = Scenes.Add<Text>("Detail");
        reward.audio = Scenes.Add<AudioSource>("Music");
        reward.database = Database;
        // Do(4) sets width 1280 and the heading, and shows gazou5, matching thumbnail 4 above.
        reward.Do(4);
        Assert.Equal(1280f, ((RectTransform)reward.transform).sizeDelta.x);
        Assert.Equal("新たなイラストを入手！", reward.text.text);
        Assert.Equal("RewardImage/gazou5", reward.GetComponent<Image>().sprite.name);
        // The pop-up is still full size at 3.9 and its parent has shrunk to zero by 4.6. By 4.8
        // the Chara has started moving.
        Engine.Run(3.9f);
        Assert.Equal(1f, reward.transform.localScale.x, 3);
        Engine.Run(0.7f);
        Assert.Equal(0f, reward.parent.transform.localScale.x, 3);
        Engine.Run(0.2f);
        Assert.NotEqual(0f, reward.chara.transform.position.y);

        reward.Do2("New song");
        Assert.Equal("New song", reward.text2.text);
        Assert.Equal("RewardImage/music", reward.GetComponent<Image>().sprite.name);
        // Do3 spawns a NoteSkin clone that is at y scale 0.25 after 1.1 and is gone 3 later.
        reward.Do3(1);
        Assert.Equal("新たなノーツスキンを入手！", reward.text.text);
        Engine.Run(1.1f);
        Assert.Equal(0.25f, GameObject.Find("NoteSkin(Clone)").transform.localScale.y, 3);
        Engine.Run(3f);
        Assert.Null(GameObject.Find("NoteSkin(Clone)"));
    }

    [Fact]
    public void SoundsArePreloadedAndPlayedById()
    {
        var controller = Scenes.Add<AudioCenterController>("Audio");
        Scenes.Add<AudioLoader>("Loader");
        // The frame lets the loader get nonzero, distinct ids. PlaySound2 then plays Damage, which
        // must be the last entry in AudioCenter.played.
        Engine.Frame();
        controller.PlaySound2();
        Assert.Equal(AudioCenter.loadSound("Damage"), AudioCenter.played[^1]);
        Assert.NotEqual(0, AudioLoader.DaSoundId);
        Assert.NotEqual(AudioLoader.DaSoundId, AudioLoader.SaSoundId);
    }

    [Fact]
    public void LaneShineTapParticlesAndSpawnedEffectsPlay()
    {
        var shine = Scenes.Add<Shine>("Shine");
        shine.L = Scenes.Add<Animator>("ShineL");
        shine.ML = Scenes.Add<Animator>("ShineML");
        shine.MR = Scenes.Add<Animator>("ShineMR");
        shine.R = Scenes.Add<Animator>("ShineR");
        // or picks the lane: 2 starts only the MR animator and leaves the others with no state.
        shine.or = 2;
        shine.Astart();
        Assert.Equal("ShineMR", shine.MR.state);
        Assert.Null(shine.L.state ?? shine.ML.state ?? shine.R.state);

        var camera = Scenes.Add<Camera>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        var tap = Scenes.Add<TapEffect>("TapEffect");
        var particles = Scenes.Add<ParticleSystem>("Particles");
        // tapEffect and _camera are filled through Wire rather than assigned directly.
        Wire(tap, "tapEffect", particles);
        Wire(tap, "_camera", camera);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height * 0.6f, 0);
        // A press at 60% of screen height emits once and places the particles at y 1 on the z 0
        // plane. Holding for 0.1 reaches three emissions, and the count stays at 3 after release.
        Input.mouseDown = true;
        Engine.Frame();
        Assert.Equal(1, particles.emitted);
        Assert.Equal(1f, particles.transform.position.y, 3);
        Assert.Equal(0f, particles.transform.position.z, 3);
        Engine.Run(0.1f);
        Assert.Equal(3, particles.emitted);
        Input.mouseUp = true;
        Engine.Frame();
        Engine.Run(0.2f);
        Assert.Equal(3, particles.emitted);

        var all = Scenes.Add<TapeffectAll>("Effects");
        all.effect = Scenes.Object("Spark");
        all.effectGO();
        Assert.Same(all.transform, GameObject.Find("Spark(Clone)").transform.parent);
    }

    [Fact]
    public void HoldLineJoinsItsEndsTextBlinksAndBarFillsAndRestarts()
    {
        var hold = Scenes.Add<LongNote>("Hold");
        hold.line = hold.gameObject.AddComponent<LineRenderer>();
        hold.NoteFin = Scenes.Object("HoldEnd");
        hold.transform.position = new Vector3(1, 2, 0);
        hold.NoteFin.transform.position = new Vector3(1, 5, 0);
        // After one frame, the line's two points follow the hold start at y 2 and the NoteFin end
        // at y 5.
        Engine.Frame();
        Assert.Equal(2f, hold.line.positions[0].y);
        Assert.Equal(5f, hold.line.positions[1].y);

        var blink = Scenes.Add<Text>("Blink");
        blink.gameObject.AddComponent<tenmetu>();
        // tenmetu fades the Text in a cycle: partly faded at 1, transparent at 2, opaque at 4 and
        // fading again at 5.
        Engine.Run(1f);
        Assert.InRange(blink.color.a, 0.01f, 0.99f);
        Engine.Run(1f);
        Assert.Equal(0f, blink.color.a, 2);
        Engine.Run(2f);
        Assert.Equal(1f, blink.color.a, 2);
        Engine.Run(1f);
        Assert.True(blink.color.a < 1f);

        var bar = Scenes.Add<ProgressBar>("Bar");
        bar.loadingBar = Scenes.Add<Image>("LoadingBar").transform;
        bar.textPercent = Scenes.Add<Text>("TextPercent").transform;
        bar.isOn = true;
        bar.restart = true;
        bar.speed = 20;
        // At speed 20, a 2.51 run reaches 50, shown as fill 0.5 and "50%". Another 2.5 passes 100
        // and, with restart on, wraps to between 0 and 5.
        Engine.Run(2.51f);
        Assert.Equal(0.5f, bar.loadingBar.GetComponent<Image>().fillAmount, 2);
        Assert.Equal("50%", bar.textPercent.GetComponent<Text>().text);
        Engine.Run(2.5f);
        Assert.InRange(bar.currentPercent, 0f, 5f);
        bar.restart = false;
        bar.currentPercent = 100;
        Engine.Frame();
        Assert.Equal("100%", bar.textPercent.GetComponent<Text>().text);
    }

    [Fact]
    public void PanelsSlideAndHelpersDestroyHideFadeAndToggle()
    {
        var panel = Scenes.Add<Move>("Panel");
        panel.x = 1;
        panel.y = 2;
        // After 0.8 the panel is at y 2. Then reverce moves it to x 4.45, reverce2 moves it to x
        // -4.45, and removeact returns it to x 1.
        Engine.Run(0.8f);
        Assert.Equal(2f, panel.transform.position.y, 3);
        panel.reverce();
        Engine.Run(0.8f);
        Assert.Equal(4.45f, panel.transform.position.x, 3);
        panel.reverce2();
        Engine.Run(0.8f);
        Assert.Equal(-4.45f, panel.transform.position.x, 3);
        panel.removeact();
        Engine.Run(0.8f);
        Assert.Equal(1f, panel.transform.position.x, 3);

        var dest = Scenes.Add<Dest>("Dest");
        dest.music = Scenes.Add<AudioSource>("Music");
        dest.image = Scenes.Add<Image>("Fade");
        dest.Music();
        Assert.True(dest.music.isPlaying);
        dest.FadeOut();
        Engine.Run(0.25f);
        Assert.Equal(0f, dest.image.color.a);
        // SetFalse deactivates the object, and it must be active again before Destroyer. The
        // object's removal is only checked after a frame has run.
        dest.SetFalse();
        Assert.False(dest.gameObject.activeSelf);
        dest.gameObject.SetActive(true);
        dest.Destroyer();
        Engine.Frame();
        Assert.Null(GameObject.Find("Dest"));

        var hide = Scenes.Add<setfalse>("Hide");
        hide.tofalse();
        Assert.False(hide.gameObject.activeSelf);

        var toggle = Scenes.Add<Test>("Toggle");
        toggle.Image = Scenes.Object("Image");
        toggle.Touch();
        Assert.False(toggle.Image.activeSelf);
        toggle.Touch();
        Assert.True(toggle.Image.activeSelf);
    }
}
