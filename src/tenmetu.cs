/*
 * Makes this object's Text blink between opaque and transparent black forever. fadei and fadeo
 * schedule each other every 2 s, so one full cycle takes 4 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class tenmetu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        fadei();
    }
    void fadei()
    {
        // Despite its name, fadei starts a fade to transparent, and fadeo starts a fade back to
        // opaque.
        FadeOut();
        Invoke("fadeo", 2f);
    }

    void fadeo()
    {
        FadeIn();
        Invoke("fadei", 2f);
    }
    private void FadeIn()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0f,
                "to", 1f,
                "time", 2f,
                "onupdate", "SetValue"
                ));
    }

    private void FadeOut()
    {

        iTween.ValueTo(gameObject, iTween.Hash(
                "from", 1f,
                "to", 0f,
                "time", 2f,
                "onupdate", "SetValue"
                ));
    }
    void SetValue(float alpha)
    {
        // iTween calls this with the interpolated value. The color is set to pure black each time,
        // so any color set in the Inspector is replaced.
        GetComponent<Text>().color = new Color(0, 0, 0, alpha);
    }
}
