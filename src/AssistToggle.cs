/*
 * Copies the UI toggle's on/off state into a static flag other classes can read.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssistToggle : MonoBehaviour
{
    public static bool toggleor;
    public Toggle toggle;
    public string nosekey = "nose";



    public void togglecheck()
    {
        toggleor = toggle.isOn;
    }
    
}
