/*
 * Toggles an info panel. When it opens with infonum equal to 1, two texts are filled with Easy and
 * Hard high scores and play counts read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class info : MonoBehaviour {

    public GameObject panel;
    bool or;

    public int infonum;

    public Text text1;
    public Text text2;
    public Text text3;

    public Select num;

    string HighScorekey1;
    string HighScorekey2;

    string playkey1;
    string playkey2;

    //スプレットシート名
    public Entity_Sheet3 database;

	 public void Start () {
	
	}

    public void panelon()
    {
        // Each call flips the state, so the same button both opens and closes the panel.
        if (!or)
        {
            panel.SetActive(true);
            or = true;

            if (infonum == 1)
            {
                info2();
            }
        }
        else if (or)
        {
            or = false;
            panel.SetActive(false);
        }
    }

    public void info2()
    {
        // Keys are num.a's string plus the difficulty digit; if it prints as 3, the keys are "30"
        // and "31", and the play keys are "30play" and "31play".
        HighScorekey1 = num.a.ToString() + 0;
        HighScorekey2 = num.a.ToString() + 1;

        playkey1 = num.a.ToString() + 0 + "play";
        playkey2 = num.a.ToString() + 1 + "play";

        // Scores or counts never saved read as 0.
        text1.text = "ハイスコア" + "\n" +
                "　　" + "Easy:　" + PlayerPrefs.GetInt(HighScorekey1, 0) + "\n"
               + "　　" + "Hard:　" + PlayerPrefs.GetInt(HighScorekey2, 0);

        text2.text = "プレー回数" + "\n" +
        "　　" + "Easy:　" + PlayerPrefs.GetInt(playkey1, 0) + "回" + "\n"
       + "　　" + "Hard:　" + PlayerPrefs.GetInt(playkey2, 0) + "回";
    }
}
