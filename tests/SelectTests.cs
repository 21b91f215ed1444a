/*
 * Exercises the song select screen and its ad buttons. Each test unlocks songs or stores scores
 * through PlayerPrefs, calls Touch to pick a song, then calls Go or a difficulty method. Go, info
 * and the difficulty calls act on the touched song, so Touch comes first. Each ShowRewardedAd
 * result is set beforehand through Advertisement.nextResult.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SelectTests : Host
{
    static Select OpenSelect() => Load<Select>("Select", "Select");

    [Fact]
    public void TouchShowsUnlockedSongsAndBadgesAndGoOffersOnlyPlayableDifficulties()
    {
        var select = OpenSelect();
        PlayerPrefs.SetInt("music1", 1);
        // 11full marks song 1's Hard badge, so fullobj2 shows and fullobj1 does not.
        PlayerPrefs.SetInt("11full", 1);
        select.Touch(1);
        Assert.True(select.detiel.activeSelf);
        Assert.Equal("Dancing Furies", select.Title.text);
        Assert.Equal("Composer B", select.artist.text);
        Assert.Equal("4", select.Easy.text);
        Assert.Equal("10", select.Hard.text);
        Assert.Equal("東方アレンジ", select.name3.text);
        Assert.False(select.fullobj1.activeSelf);
        Assert.True(select.fullobj2.activeSelf);

        (Resources.Load("Hard") as Entity_Sheet2).sheets[1].list[0].OK = 0;
        // With OK at 0 in the Hard sheet's entry, only the Easy button shows once the panel has
        // scaled up.
        select.Go();
        Engine.Run(0.3f);
        Assert.True(select.Dpanel.activeSelf);
        Assert.Equal(1f, select.Dpanel.transform.localScale.x, 3);
        Assert.True(select.EasyButton.activeSelf);
        Assert.False(select.HardButton.activeSelf);
        select.tofalse();
        Engine.Run(0.5f);
        Assert.False(select.Dpanel.activeSelf || select.Dselectnow);

        // Song 3 is locked, so its title shows ??? and Go opens nothing.
        select.Touch(3);
        Assert.Equal("???", select.Title.text);
        select.Go();
        Assert.False(select.Dpanel.activeSelf);
    }

    [Fact]
    public void DifficultyStartsTheStageOnceAndLoadsItFiveSecondsLater()
    {
        var select = OpenSelect();
        PlayerPrefs.SetInt("music1", 1);
        select.Touch(1);
        select.Go();
        select.assist.toggle.isOn = true;
        // Hard is chosen first, so EasySelect has no effect: Diffcult stays 1 and names2 keeps
        // "10".
        select.HardSelect();
        select.EasySelect();
        Assert.True(AssistToggle.toggleor);
        Assert.Equal(1, Select.Snum);
        Assert.Equal(1, Select.Diffcult);
        Assert.Equal("10", Select.names2);
        Assert.True(select.audios[0].isPlaying);
        // The scene changes to SampleScene between 4.9 and 5.1.
        Engine.Run(4.9f);
        Assert.Equal("Select", Engine.sceneName);
        Engine.Run(0.2f);
        Assert.Equal("SampleScene", Engine.sceneName);
    }

    [Fact]
    public void RecordsPanelTogglesAndShowsTheTouchedSongsScoresAndPlays()
    {
        var select = OpenSelect();
        var info = Scenes.Add<info>("Info");
        info.panel = Scenes.Object("InfoPanel", false);
        info.text1 = Scenes.Add<Text>("Scores");
        info.text2 = Scenes.Add<Text>("Plays");
        info.num = select;
        info.infonum = 1;
        // Keys are the song number then the difficulty (0 Easy, 1 Hard), each followed by "play"
        // for the play count.
        PlayerPrefs.SetInt("20", 950000);
        PlayerPrefs.SetInt("21play", 3);
        select.Touch(2);
        info.panelon();
        Assert.True(info.panel.activeSelf);
        Assert.Equal("ハイスコア\n　　Easy:　950000\n　　Hard:　0", info.text1.text);
        Assert.Equal("プレー回数\n　　Easy:　0回\n　　Hard:　3回", info.text2.text);
        info.panelon();
        Assert.False(info.panel.activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Finished, 1150, "追加で150円獲得！")]
    [InlineData(ShowResult.Skipped, 1037, "追加で37円獲得！")]
    [InlineData(null, 1000, "追加報酬を獲得できませんでした")]
    public void BonusAdPaysTheOfferAQuarterOrNothing(ShowResult? result, int money, string message)
    {
        // Finished pays the whole 150 offer. Skipped pays 150 / 4 = 37 in integer math, and no
        // result pays nothing.
        PlayerPrefs.SetInt("Saisen", 1000);
        var ad = Scenes.Add<SaisenRewardAd>("AdButton");
        ad.text = Scenes.Add<Text>("Offer");
        ad.text2 = Scenes.Add<Text>("AdResult");
        Engine.Frame();
        ad.textwrite(150);
        Assert.Equal("150円", ad.text.text);
        Advertisement.nextResult = result;
        ad.ShowRewardedAd();
        Assert.False(ad.gameObject.activeSelf);
        Assert.Equal(money, PlayerPrefs.GetInt("Saisen"));
        Assert.Equal(message, ad.text2.text);
    }

    [Fact]
    public void UnlockAdUnlocksSongFourOnlyWhenWatchedToTheEnd()
    {
        var select = OpenSelect();
        var ad = Scenes.Add<SongUnlockAd>("UnlockButton");
        ad.text2 = Scenes.Add<Text>("Hint");
        ad.panel = Scenes.Object("UnlockPanel");
        ad.panel.transform.localScale = new Vector3(0, 0, 0);
        ad.paneltext = Scenes.Add<Text>("UnlockText");
        Engine.Frame();
        // A skipped ad shows the hint and leaves Rhythm_Game at 0, even on a second try.
        Advertisement.nextResult = ShowResult.Skipped;
        ad.ShowRewardedAd();
        Assert.Equal("動画を最後まで再生すると解禁できます", ad.text2.text);
        ad.ShowRewardedAd();
        Assert.Equal(0, PlayerPrefs.GetInt("Rhythm_Game"));

        ad.gameObject.SetActive(true);
        Advertisement.nextResult = ShowResult.Finished;
        ad.ShowRewardedAd();
        Assert.Equal(1, PlayerPrefs.GetInt("Rhythm_Game"));
        Assert.False(ad.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal("楽曲「Out of the Sky」解禁！", ad.paneltext.text);
        Assert.Equal(1f, ad.panel.transform.localScale.x, 3);
        Engine.Run(1f);
        Assert.Equal(0f, ad.panel.transform.localScale.x, 3);
        select.Touch(4);
        Assert.Equal("Out of the Sky", select.Title.text);
        select.Go();
        Assert.True(select.Dpanel.activeSelf);

        // Once song 4 is unlocked, a new button deactivates itself on its first frame.
        var again = Scenes.Add<SongUnlockAd>("UnlockButton");
        Engine.Frame();
        Assert.False(again.gameObject.activeSelf);
    }
}
