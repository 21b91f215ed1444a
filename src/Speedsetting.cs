/*
 * Edits two PlayerPrefs settings through button calls and shows each value in its own Text.
 * "Critical" is the note travel time that TimingSceneManager passes to its note tweens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
public class Speedsetting : MonoBehaviour
{
    public Text text;
    public Text text2;
    /// <summary>
    /// Default 1.5, range 0.5 to 3.0, step 0.05.
    /// </summary>
    private const string criticalKey = "Critical";
    /// <summary>
    /// Default 0, range -2 to 2, step 0.01.
    /// </summary>
    private const string offsetKey = "offset";

    private void Start()
    {
        // Start uses plain ToString while the buttons use "f2". For example, the default shows as
        // "1.5" at start and as "1.50" after zero().
        text.text = PlayerPrefs.GetFloat(criticalKey, 1.5f).ToString();
        text2.text = PlayerPrefs.GetFloat(offsetKey, 0.0f).ToString();
    }
    public void Up()
    {
        // The value is re-read from PlayerPrefs on each press, so clamping keeps it in range. For
        // example, 2.98 goes up to 3.0 instead of 3.03. Repeated float steps can drift, such as
        // 1.5499999, which "f2" still displays as 1.55.
        PlayerPrefs.SetFloat(criticalKey, Mathf.Clamp(PlayerPrefs.GetFloat(criticalKey, 1.5f) + 0.05f, 0.5f, 3.0f));
        float f = PlayerPrefs.GetFloat(criticalKey, 1.5f);
        text.text = f.ToString("f2");
    }
    public void Down()
    {
        PlayerPrefs.SetFloat(criticalKey, Mathf.Clamp(PlayerPrefs.GetFloat(criticalKey, 1.5f) - 0.05f, 0.5f, 3.0f));
        float f = PlayerPrefs.GetFloat(criticalKey, 1.5f);
        text.text = f.ToString("f2");
    }
    public void zero()
    {
        PlayerPrefs.SetFloat(criticalKey, 1.5f);
        float f = PlayerPrefs.GetFloat(criticalKey, 1.5f);
        text.text = f.ToString("f2");
    }

    public void Up2()
    {
        // The same pattern as Up applies to the offset key, with a step of 0.01 and a clamp to ±2.
        PlayerPrefs.SetFloat(offsetKey, Mathf.Clamp(PlayerPrefs.GetFloat(offsetKey, 0.0f) + 0.01f, -2f, 2f));
        float f = PlayerPrefs.GetFloat(offsetKey, 0.0f);
        text2.text = f.ToString("f2");
    }
    public void Down2()
    {
        PlayerPrefs.SetFloat(offsetKey, Mathf.Clamp(PlayerPrefs.GetFloat(offsetKey, 0.0f) - 0.01f, -2f, 2f));
        float f = PlayerPrefs.GetFloat(offsetKey, 0.0f);
        text2.text = f.ToString("f2");
    }
    public void zero2()
    {
        PlayerPrefs.SetFloat(offsetKey, 0);
        float f = PlayerPrefs.GetFloat(offsetKey, 0.0f);
        text2.text = f.ToString("f2");
    }
}
