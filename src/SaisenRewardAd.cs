/*
 * Shows a rewarded video and adds a reward to the saved Saisen balance in PlayerPrefs. textwrite
 * sets the amount and its label, ShowRewardedAd plays the ad, and the callback pays out according
 * to the result.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class SaisenRewardAd : MonoBehaviour
{

    public Text text;
    public Text text2;
    public int reward;
    int savedSaisen;
    string Saisenkey = "Saisen";

    public void Start()
    {
        savedSaisen = PlayerPrefs.GetInt(Saisenkey, 0);
    }

    public void ShowRewardedAd()
    {
        // If no ad is ready, nothing happens and the button stays visible.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Hidden before showing so it cannot start a second ad.
            this.gameObject.SetActive(false);
            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
            
        }
    }

    public void textwrite(int a)
    {
        text.text = a.ToString() + "円";
        reward = a;
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                PlayerPrefs.SetInt(Saisenkey, savedSaisen + reward);
                PlayerPrefs.Save();

                text2.text = "追加で" + reward + "円獲得！";
                break;
            case ShowResult.Skipped:

                // Skipping pays a quarter by integer division, so a reward of 10 gives 2.
                PlayerPrefs.SetInt(Saisenkey, savedSaisen + reward/4);
                PlayerPrefs.Save();

                text2.text = "追加で" + reward/4 + "円獲得！";
                break;
            case ShowResult.Failed:
                text2.text = "追加報酬を獲得できませんでした";
                break;
        }

        
    }
}
