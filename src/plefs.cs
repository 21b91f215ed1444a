using UnityEngine;
using UnityEngine.UI;
public class plefs : MonoBehaviour
{
    public InputField text;
    const string DelayKey = "Delay";
    /// <summary>
    /// float.Parse throws on non-numeric text and reads the decimal separator of the current
    /// culture.
    /// </summary>
    public void prefset(){
        PlayerPrefs.SetFloat(DelayKey,float.Parse(text.text));
    }
}
