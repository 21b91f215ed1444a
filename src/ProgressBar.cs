using UnityEngine.UI; // LIBRARY
using UnityEngine;
public class ProgressBar : MonoBehaviour
{

    [Header("OBJECTS")]
    public Transform loadingBar; //Drag the child object "LoadingBar"
    public Transform textPercent; // Drag the child object "TextPercent"

    [Header("VARIABLES (IN-GAME)")]
    public bool isOn; //When true, the loading bar fills...
    public bool restart; //When "currentPercent" is equal to 100% , it restart "currentPercent".
    [Range(0, 100)]
    public float currentPercent; //The actual percentage
    [Range(0, 100)]
    public int speed; // The filling speed.

    void Update()
    {
        // Makes the progress bar fills 
        if (currentPercent < 100 && isOn)
        {
            // Speed is percent per second, so speed 20 fills 0 to 100 in 5 seconds.
            currentPercent += speed * Time.deltaTime;
        }
        // If "currentPercent" has reached 100% while "restart" is true, currentPercent restarts itself.
        if (currentPercent >= 100 && restart)
        {
            currentPercent = 0;
        }

        // Changes the value of the "LoadingBar" by percentage
        loadingBar.GetComponent<Image>().fillAmount = currentPercent / 100f; // "f" =  Float
        // Changes the text in "TextPercent" programmatically based in the variable "currentPercent".
        textPercent.GetComponent<Text>().text = ((int)currentPercent).ToString("F0") + "%"; // "0" = ReturnOnlyIntegerPartOfThenCurrentPercentVariable | "F" = Float
    }
}
