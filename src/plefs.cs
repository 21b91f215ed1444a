using UnityEngine;
using UnityEngine.UI;
public class plefs : MonoBehaviour
{
    public InputField text;
    const string DelayKey = "Delay";
    /// <summary>
    /// Reads the decimal separator of the current culture; text that is not a number leaves Delay
    /// as it is.
    /// </summary>
    public void prefset(){
        if (float.TryParse(text.text, out float delay))
            PlayerPrefs.SetFloat(DelayKey,delay);
    }
}
