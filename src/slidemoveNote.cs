/*
 * Skin picker that pages through pages. Moving right is allowed only into an unlocked page, which
 * is checked through the Name of row pagenumber of database sheet 3 used as a PlayerPrefs key. set
 * saves the current page index under "skin" and briefly shows a confirmation panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public class slidemoveNote : MonoBehaviour
{
    public Entity_Sheet3 database;
    public int pagenumber;
    public Text text;
    public GameObject[] pages;
    private bool moveor;
    public GameObject back;
    public GameObject left;
    public GameObject panel;
    public Text paneltext;
    string skinkey = "skin";

    private void Start()
    {
        pagenumber = 0;
    }

    public void rightslide()
    {
        // The pages bound is checked first, so the unlock row is read only when a next page
        // exists. Paging right stops at the first locked page, even if later pages are unlocked.
        if (pages.Length - 1 > pagenumber && PlayerPrefs.GetInt(database.sheets[3].list[pagenumber +1].Name, 0) == 1)
        {
            pagenumber++;
            pages[pagenumber].SetActive(true);
            pages[pagenumber - 1].SetActive(false);
        }
    }

    public void leftslide()
    {
        if (0 < pagenumber)
        {
            pagenumber--;
            pages[pagenumber].SetActive(true);
            pages[pagenumber + 1].SetActive(false);
        }
    }

    public void set()
    {
        // Only an unlocked page can be saved. For page 2, PlayerPrefs "skin" becomes 2.
        if (PlayerPrefs.GetInt(database.sheets[3].list[pagenumber].Name, 0) == 1)
        {
            PlayerPrefs.SetInt(skinkey, pagenumber);
            paneltext.text = "セットしました";
            iTween.ScaleTo(panel, iTween.Hash("x", 1, "y", 1, "time", 0.05f, "easetype", iTween.EaseType.linear));
            // The panel pops up over 0.05 s and shrinks again after 0.5 s.
            Invoke("fin", 0.5f);
        }
    }

    public void fin()
    {
        iTween.ScaleTo(panel, iTween.Hash("x", 0, "y", 0, "time", 0.05f, "easetype", iTween.EaseType.linear));
    }
}
