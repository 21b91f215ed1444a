/*
 * Passes lane input to the note at the head of AllList and picks the handler by the note's tag.
 * Tap handles "Note", "Slide" and "Long" notes, while Slide and Long react only to their own tag.
 * Nothing in this class removes notes, so the owner of the list must drop each judged note to
 * expose the next one.
 */
using UnityEngine;
using System.Collections.Generic;

public class TapZone : MonoBehaviour
{
    /// <summary>
    /// Judged in order from index 0. TimingSceneManager fills this list in spawn order.
    /// </summary>
    public List<Note> AllList = new List<Note>();

    public void Tap()
    {
        if (AllList.Count > 0)
        {
            string tag = AllList[0].tag;
            // A head note is judged only once it is starting and enabled. Otherwise the input is
            // ignored and the note stays at the head.
            if (AllList.Count > 0 && AllList[0].starting == true && AllList[0].enabled == true && tag == "Note")
            {
                AllList[0].tap();
            }
            else if (AllList.Count > 0 && AllList[0].starting == true && AllList[0].enabled == true && tag == "Slide")
            {
                AllList[0].SlideT();
            }
            else if (AllList.Count > 0 && AllList[0].starting == true && AllList[0].enabled == true && tag == "Long")
            {
                AllList[0].Hold();
            }
        }
    }

    public void Slide()
    {
        if (AllList.Count > 0)
        {
            string tag = AllList[0].tag;
            if (AllList.Count > 0 && AllList[0].starting == true && AllList[0].enabled == true && tag == "Slide")
            {
                AllList[0].Slide();
            }
        }
    }

    public void Long()
    {
        if (AllList.Count > 0)
        {
            string tag = AllList[0].tag;
            if (AllList.Count > 0 && AllList[0].starting == true && AllList[0].enabled == true && tag == "Long")
            {
                AllList[0].Hold();
            }
        }
    }

    public void LongOut()
    {
        if (AllList.Count > 0)
        {
            string tag = AllList[0].tag;
            // Release skips the starting and enabled checks, and acts only on a Long note that is
            // currently being held (longnow).
            if (AllList.Count > 0 && tag == "Long" && AllList[0].longnow == true)
            {
                AllList[0].Out();
            }
        }
    }
}
