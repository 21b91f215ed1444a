/*
 * Shows and flips the nose PlayerPrefs setting with a pair of on and off toggle objects.
 */
using UnityEngine;

public class sechange : MonoBehaviour
{
    public GameObject ontoggle;
    public GameObject offtoggle;
    public string nosekey = "nose";
    public void Start()
    {
        // A value of 0, or an absent key, shows ontoggle and 1 shows offtoggle; other values leave
        // both as placed.
        if (PlayerPrefs.GetInt(nosekey, 0) == 0)
        {
            ontoggle.SetActive(true);
            offtoggle.SetActive(false);

        }
        if (PlayerPrefs.GetInt(nosekey, 0) == 1)
        {
            ontoggle.SetActive(false);
            offtoggle.SetActive(true);
        }
    }

    public void sechanges()
    {
        Debug.Log(PlayerPrefs.GetInt(nosekey, 0));
        // Swaps 0 and 1; the toggle objects are refreshed only by Start.
        if (PlayerPrefs.GetInt(nosekey, 0) == 0)
        {
            PlayerPrefs.SetInt(nosekey, 1);


        }
        else if (PlayerPrefs.GetInt(nosekey, 0) == 1)
        {
            PlayerPrefs.SetInt(nosekey, 0);

        }
    }
}
