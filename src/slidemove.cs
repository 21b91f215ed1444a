/*
 * A page viewer. rightslide and leftslide swap which page in pages is active and show the page
 * number counting from 1. back is shown only on the first page, and left is shown on every later
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public enum FlipMode
{
    RightToLeft,
    LeftToRight,
}

public class slidemove : MonoBehaviour
{
    public int pagenumber;
    public Text text;
    public GameObject[] pages;
    private bool moveor;
    public GameObject back;
    public GameObject left;



    private void Start()
    {
        pagenumber = 0;
        // Each scene start writes 1 under these two PlayerPrefs keys.
        PlayerPrefs.SetInt("gazou99", 1);
        PlayerPrefs.SetInt("gazou100", 1);
    }

    public void rightslide()
    {
        // Stops at the last page. With 3 pages, pagenumber can reach at most 2, shown as "3".
        if (pages.Length-1 > pagenumber)
        {
            pagenumber++;
            pages[pagenumber].SetActive(true);
            pages[pagenumber-1].SetActive(false);
            text.text = (pagenumber + 1).ToString();
            if (pagenumber == 1)
            {
                back.SetActive(false);
                left.SetActive(true);
            }
        }
    }

    public void leftslide()
    {
        if (0 < pagenumber)
        {
            pagenumber--;
            pages[pagenumber].SetActive(true);
            pages[pagenumber+1].SetActive(false);
            text.text = (pagenumber + 1).ToString();
            if (pagenumber == 0)
            {
                back.SetActive(true);
                left.SetActive(false);
            }
        }
    }
}
