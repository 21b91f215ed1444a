/*
 * Unlocks a song through a rewarded video, with the PlayerPrefs flag Rhythm_Game set to 1 marking
 * the unlock. Start hides the button once the flag is set. A finished ad sets the flag and pops up
 * a panel that fin shrinks again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class SongUnlockAd : MonoBehaviour
{

    public Text text;
    public Text text2;
    int unlockState;
    public GameObject panel;
    public Text paneltext;



    public void Start()
    {
        unlockState = PlayerPrefs.GetInt("Rhythm_Game", 0);

        // Any value other than 1, including the default 0, leaves the button shown.
        if (unlockState == 1)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            this.gameObject.SetActive(false);
            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
            
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                // Only a finished ad stores the flag; skipped or failed ones just show a message.
                PlayerPrefs.SetInt("Rhythm_Game", 1);
                PlayerPrefs.Save();

                paneltext.text = "楽曲「Out of the Sky」解禁！";
                iTween.ScaleTo(panel, iTween.Hash("x", 1, "y", 1, "time", 0.1f, "easetype", iTween.EaseType.spring));
                // fin runs one second later to scale the panel back to zero.
                this.Invoke("fin", 1.0f);
                this.gameObject.SetActive(false);

                break;
            case ShowResult.Skipped:

                text2.text = "動画を最後まで再生すると解禁できます";
                break;
            case ShowResult.Failed:
                text2.text = "動画を最後まで再生すると解禁できます";
                break;
        }

        
    }


    public void fin()
    {
        iTween.ScaleTo(panel, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "easetype", iTween.EaseType.spring));
    }
}
