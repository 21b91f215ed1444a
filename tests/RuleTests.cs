/*
 * Checks judging and reward rules. PlayWith plays song 0 easy, hitting every note perfectly except
 * the one under test, which goes to the row's action each frame while it heads its lane, so most
 * expected perfect counts are nine plus that note's result. Reached times a note from half its
 * criticaltime, so an offset is seconds early (negative) or late. The later tests set up
 * ComboCount, ResultText and chart rows directly instead of playing.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules on song 0 easy: L tap, hold; ML tap, tap, shake; MR shake, slide; R slide, tap. All
/// but the note under test are hit perfectly.
/// </summary>
public class RuleTests : Host
{
    [Theory]
    [InlineData(0, -0.25f, 0, 0, 0, 1)]
    [InlineData(0, -0.15f, 0, 0, 1, 0)]
    [InlineData(0, -0.07f, 0, 1, 0, 0)]
    [InlineData(0, 0f, 1, 0, 0, 0)]
    [InlineData(0, 0.1f, 0, 1, 0, 0)]
    [InlineData(0, 9f, 0, 0, 0, 1)]
    [InlineData(2, -0.25f, 0, 0, 0, 1)]
    [InlineData(2, -0.15f, 0, 0, 1, 0)]
    [InlineData(2, -0.07f, 0, 1, 0, 0)]
    [InlineData(2, 0f, 1, 0, 0, 0)]
    [InlineData(2, 0.1f, 0, 1, 0, 0)]
    [InlineData(2, 9f, 0, 0, 0, 1)]
    public void TapAndShakeNotesAreJudgedByTheirWindows(int lane, float offset, int parfect, int great, int good, int miss)
    {
        // The tap comes on the first frame the note reaches the offset; at 9 s it never comes in
        // time and the note counts as a miss.
        bool shaken = false;
        var manager = PlayWith(lane, 0, (zone, note) =>
        {
            if (!Reached(note, offset)) return;
            zone.Tap();
            // A shake shows as an iTween on the main camera after the tap.
            shaken = GameObject.Find("Main Camera").GetComponent<iTween>() != null;
        });
        // The same windows hold on both lanes: -0.25 miss, -0.15 good, -0.07 great, 0 perfect, 0.1
        // great; only a hit on MR shakes the camera.
        Assert.Equal(new[] { 9 + parfect, great, good, miss }, new[] { manager.parfect, manager.great, manager.good, manager.miss });
        Assert.Equal(lane == 2 && miss == 0, shaken);
    }

    [Theory]
    [InlineData("Slide", -0.1f, false)]
    [InlineData("Slide", 0.1f, true)]
    [InlineData("Tap", -0.1f, true)]
    [InlineData("Tap", -0.2f, false)]
    public void SlidesAreJudgedOnlyInsideTheirWindow(string input, float offset, bool hit)
    {
        bool done = false;
        var manager = PlayWith(3, 0, (zone, note) =>
        {
            // done fires the input just once. Slide counts 0.1 s late but not 0.1 s early; Tap
            // counts 0.1 s early but not 0.2 s early.
            if (done || !Reached(note, offset)) return;
            done = true;
            typeof(TapZone).GetMethod(input).Invoke(zone, null);
        });
        Assert.Equal(hit ? 10 : 9, manager.parfect);
        Assert.Equal(hit ? 0 : 1, manager.miss);
    }

    [Theory]
    [InlineData(0f, false, false, 10, 0, 0)]
    [InlineData(-0.15f, false, false, 9, 1, 0)]
    [InlineData(0f, true, false, 9, 0, 1)]
    [InlineData(0f, true, true, 10, 0, 0)]
    [InlineData(9f, false, false, 8, 0, 1)]
    public void HoldsJudgeTheStartCompleteAtTheEndAndBreakOnReleaseUnlessAssisted(float offset, bool release, bool assist, int parfect, int good, int miss)
    {
        // The hold is L's second note. Released 0.3 s past its start point while longnow is set,
        // it is a miss unless assist is on; a start at -0.15 gives one good.
        AssistToggle.toggleor = assist;
        bool held = false;
        var manager = PlayWith(0, 1, (zone, note) =>
        {
            if (!held && Reached(note, offset))
            {
                zone.Tap();
                held = true;
            }
            else if (release && note.longnow && note.timer >= note.criticaltime / 2 + 0.3f) zone.LongOut();
        });
        // A start 9 s late gives 8 perfect and 1 miss, nine results where the other rows have ten.
        Assert.Equal(new[] { parfect, good, miss }, new[] { manager.parfect, manager.good, manager.miss });
    }

    [Theory]
    [InlineData(0, -0.15f, 26)]
    [InlineData(4, 0.1f, 50)]
    [InlineData(1, 0f, 36)]
    [InlineData(5, -0.25f, 25)]
    public void MoneyPerNoteFollowsTheCharactersSkillAndNeverGoesBelowZero(int chara, float offset, int money)
    {
        // An all-perfect run pays 42 with chara 0 and 56 with chara 4; here one good with chara 0
        // pays 26 and one great with chara 4 pays 50.
        PlayerPrefs.SetInt("chara", chara);
        var manager = PlayWith(0, 0, (zone, note) =>
        {
            if (Reached(note, offset)) zone.Tap();
        });
        Assert.Equal(money, manager.combo.Saisen);
        Assert.Equal("お金 : " + money + "円", manager.combo.saisentext.text);
    }

    [Theory]
    [InlineData(0, 1000000, false, 152)]
    [InlineData(2, 1000000, false, 601)]
    [InlineData(3, 990000, false, 909)]
    [InlineData(3, 989999, false, 101)]
    [InlineData(5, 1000000, false, 202)]
    [InlineData(6, 1000000, true, 404)]
    [InlineData(6, 1000000, false, 101)]
    [InlineData(1, 1000000, false, 101)]
    public void ClearPaysPerCharacterAndKeepsTheBestScore(int chara, int score, bool full, int payout)
    {
        PlayerPrefs.SetInt("chara", chara);
        // clear(1, 0, full) writes under key 10, song 1 difficulty 0: it adds the payout to the
        // stored 1000 and keeps the higher of 995000 and the new score.
        PlayerPrefs.SetInt("Saisen", 1000);
        PlayerPrefs.SetInt("10", 995000);
        var combo = Scenes.Add<ComboCount>("ComboCount");
        combo.rewardtext = Scenes.Add<Text>("Reward");
        combo.Popup = Scenes.Add<SaisenRewardAd>("AdButton");
        combo.Popup.text = Scenes.Add<Text>("Offer");
        combo.Score = score;
        combo.Saisen = 101;
        // From a base of 101, the payouts 152, 909, 202 and 404 equal 101 × 1.5 rounded up, × 9, ×
        // 2 and × 4, and 601 is 500 more; chara 3 needs 990000 and chara 6 a full combo, else 101.
        combo.clear(1, 0, full);
        Assert.Equal(1000 + payout, PlayerPrefs.GetInt("Saisen"));
        Assert.Equal(payout + "円", combo.rewardtext.text);
        Assert.Equal(Math.Max(995000, score), PlayerPrefs.GetInt("10"));
        Assert.Equal(1, PlayerPrefs.GetInt("10play"));
        Assert.InRange(combo.Popup.reward, 101, 152);
    }

    [Theory]
    [InlineData(1000200, "SS")]
    [InlineData(990000, "S")]
    [InlineData(960000, "A")]
    [InlineData(920000, "B")]
    [InlineData(850000, "C")]
    [InlineData(500000, "D")]
    public void ResultRanksByScoreBand(int score, string rank)
    {
        var result = Scenes.Add<ResultText>("Result");
        // ResultText reads ten Text components: index 9 holds the rank and index 4 the score,
        // capped at 1,000,000 as the 1000200 row shows.
        result.components = Enumerable.Range(0, 10).Select(n => Scenes.Add<Text>("Text" + n)).ToArray();
        result.Combo = Scenes.Add<ComboCount>("ComboCount");
        result.Combo.Score = score;
        result.manager = Scenes.Add<Manager>("Manager", false);
        Engine.Frame();
        Assert.Equal(rank, result.components[9].text);
        Assert.Equal("Score:" + Math.Min(score, 1000000), result.components[4].text);
    }

    [Theory]
    [InlineData(0, 0, 10f, 100000)]
    [InlineData(1, 1, 19f, 52632)]
    public void ManagerCountsTheChartsNotesAndSharesTheScore(int song, int difficulty, float notes, int perNote)
    {
        var manager = Stage(song, difficulty);
        Assert.Equal(notes, manager.Fullcount);
        // 1,000,000 / 19 is about 52631.6, shown as 52632; each note carries the same share.
        Assert.Equal(perNote, manager.Score);
        Assert.Equal(perNote, manager.L.AllList[0].Score);
    }

    [Theory]
    [InlineData(1, 2f)]
    [InlineData(2, 1f)]
    [InlineData(4, 0.5f)]
    [InlineData(6, 1f / 3)]
    [InlineData(8, 0.25f)]
    [InlineData(12, 1f / 6)]
    [InlineData(16, 0.125f)]
    [InlineData(24, 1f / 12)]
    [InlineData(32, 0.0625f)]
    [InlineData(816, 0.375f)]
    public void NextCodesBecomeTheGapToTheNextRow(int code, float seconds)
    {
        // Both sheets are checked, each after a fresh Engine.Reset and Scenes.Register; their rows
        // are different types, so Next is set through reflection.
        foreach (var difficulty in new[] { 0, 1 })
        {
            Engine.Reset();
            Scenes.Register();
            var chart = difficulty == 0 ? (Resources.Load("Charts") as Entity_Sheet1).sheets[0].list.Select(row => (object)row).ToList()
                : (Resources.Load("Hard") as Entity_Sheet2).sheets[0].list.Select(row => (object)row).ToList();
            chart[0].GetType().GetField("Next").SetValue(chart[0], code);
            var manager = Stage(0, difficulty);
            // A code n gives 2 / n seconds between the first two rows; 816 gives 0.375, the sum of
            // the gaps for 8 and 16.
            Assert.Equal(seconds, manager.nexttimelist[1] - manager.nexttimelist[0], 4);
        }
    }

    [Theory]
    [InlineData("Slide", 0, 0, false)]
    [InlineData("Slide", 3, 0, true)]
    [InlineData("Long", 0, 0, false)]
    [InlineData("Long", 0, 1, true)]
    [InlineData("LongOut", 0, 1, false)]
    public void TapZoneRoutesByTheHeadNotesTag(string input, int lane, int index, bool judged)
    {
        // started stays true if no input is made; a note counts as judged when starting is false
        // after the call.
        bool done = false, started = true;
        PlayWith(lane, index, (zone, note) =>
        {
            if (done || !Reached(note, 0f)) return;
            done = true;
            typeof(TapZone).GetMethod(input).Invoke(zone, null);
            started = note.starting;
        });
        // Slide judges only the slide on R, Long only the hold on L, and LongOut on a hold that
        // has not started leaves it unjudged.
        Assert.Equal(judged, !started);
    }
}
