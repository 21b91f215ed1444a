/*
 * Edits the "Delay" PlayerPrefs value that TimingSceneManager adds to its 3 s music start. The
 * range is ±1.5 s in 0.01 steps, and the value is shown with three decimals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public class TimingDraw : MonoBehaviour
{
    public Text text;
    private const string DelayKey = "Delay";

    private void Start()
    {
        text.text = PlayerPrefs.GetFloat(DelayKey, 0.0f).ToString();
    }

    public void Up()
    {
        // For example, at 1.495 a press gives 1.505, which is clamped to 1.5.
        PlayerPrefs.SetFloat(DelayKey, Mathf.Clamp(PlayerPrefs.GetFloat(DelayKey, 0.0f) + 0.01f, -1.5f, 1.5f));
        float f = PlayerPrefs.GetFloat(DelayKey, 0.0f);
        text.text = f.ToString("f3");
    }
    public void Down()
    {
        PlayerPrefs.SetFloat(DelayKey, Mathf.Clamp(PlayerPrefs.GetFloat(DelayKey, 0.0f) - 0.01f, -1.5f, 1.5f));
        float f = PlayerPrefs.GetFloat(DelayKey, 0.0f);
        text.text = f.ToString("f3");
    }
    public void zero()
    {
        PlayerPrefs.SetFloat(DelayKey, 0.0f);
        float f = PlayerPrefs.GetFloat(DelayKey, 0.0f);
        text.text = f.ToString("f3");
    }
}
