/*
 * Tracks one play's combo, score and money counters and shows each in its UI Text. UpdateCombo and
 * ComboCut keep the combo and max combo, while Scoreplus and Saisenplus add to the running totals.
 * clear then writes results to PlayerPrefs, adds a character-dependent reward to the stored money,
 * and sends a random bonus to the popup.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ComboCount : MonoBehaviour
{
    public int Combo;
    public Text text;
    public Text Scoretext;
    public Text saisentext;
    public Text rewardtext;
    public int Score;
    public int Saisen;
    public int maxcombo;
    public SaisenRewardAd Popup;

    public void Start()
    {
        maxcombo = 0;
    }

    public void UpdateCombo(int comboCount)
    {
        // Shows the count before the increment: comboCount 0 with Combo 4 displays 4, then Combo
        // becomes 5.
        text.text = (comboCount + Combo).ToString();

        Combo++;

        if(Combo > maxcombo)
        {
            maxcombo = Combo;
        }
    }

    public void ComboCut()
    {
        Combo = 0;
        text.text = string.Empty;
    }

    //スコアの加減算
    public void Scoreplus(int plusScore)
    {
        // Only the displayed value is clamped to 0..1000000; Score keeps the unclamped sum.
        Scoretext.text ="Score : " +  Mathf.Clamp((Score + plusScore), 0, 1000000);

        Score += plusScore;
    }

    public void Saisenplus(int plusSaisen)
    {
        Saisen += plusSaisen;

        if (Saisen >= 0)
        {
            saisentext.text = "お金 : " + Saisen + "円";
        }

        // A negative total is shown as 0 and reset to 0, so Saisen never stays below zero.
        if(Saisen < 0)
        {
            saisentext.text = "お金 : " + 0 + "円";
            Saisen = 0;
        }
    }

　　//リザルトにスコアを渡すスクリプト
    public void clear(int i,int s,bool fullor)
    {
        // The key joins the two numbers as text, e.g. i=1, s=2 gives "12" and a play counter key
        // of "12play".
        string board = i.ToString() + s.ToString();

        string money = "Saisen";

        int bestscore = PlayerPrefs.GetInt(board, 0);

        int hava = PlayerPrefs.GetInt(money, 0);

        int play = PlayerPrefs.GetInt(i.ToString() + s.ToString() + "play");

        PlayerPrefs.SetInt(i.ToString() + s.ToString() + "play", play + 1);

        if (bestscore < Score)
        {
            PlayerPrefs.SetInt(board, Mathf.Clamp(Score, 0, 1000000));
        }

        // With chara 0 and Saisen 101, the reward is CeilToInt(151.5) = 152. Chara 3 and chara 6
        // only get their bonus when their extra conditions hold; otherwise they fall to the plain
        // Saisen reward.
        if (PlayerPrefs.GetInt("chara", 0) == 0)
        {
            PlayerPrefs.SetInt(money, hava + Mathf.CeilToInt(Saisen * 1.5f));
            rewardtext.text = Mathf.CeilToInt(Saisen * 1.5f) + "円";
        }
        else if(PlayerPrefs.GetInt("chara", 0) == 2)
        {
            PlayerPrefs.SetInt(money, hava + Saisen + 500);
            rewardtext.text = Mathf.CeilToInt(Saisen + 500) + "円";
        }
        else if (PlayerPrefs.GetInt("chara", 0) == 3 && Score >= 990000)
        {
            PlayerPrefs.SetInt(money, hava + Saisen * 9);
            rewardtext.text = Mathf.CeilToInt(Saisen * 9) + "円";
        }
        else if (PlayerPrefs.GetInt("chara", 0) == 5)
        {
            PlayerPrefs.SetInt(money, hava + Mathf.CeilToInt(Saisen * 2f));
            rewardtext.text = Mathf.CeilToInt(Saisen * 2f) + "円";
        }
        else if (PlayerPrefs.GetInt("chara", 0) == 6 && fullor == true)
        {
            PlayerPrefs.SetInt(money, hava + Mathf.CeilToInt(Saisen * 4f));
            rewardtext.text = Mathf.CeilToInt(Saisen * 4f) + "円";
        }
        else
        {
            PlayerPrefs.SetInt(money, hava + Saisen);
            rewardtext.text = Mathf.CeilToInt(Saisen) + "円";
        }

        	// Adds 0.5 to the factor per stage above 1; Saisen 100, roll 1.2, stage 3 gives 100 ×
        	// 1.2 × 2 = 240.
        	this.Popup.textwrite( Mathf.CeilToInt( UnityEngine.Random.Range( 1f, 1.5f ) * Saisen * ( 1f + ( PlayerPrefs.GetInt( "stage", 1 ) - 1 ) * 0.5f ) ) );

        PlayerPrefs.Save();
    }
}
