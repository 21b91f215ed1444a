/*
 * Displays one reward thumbnail per database entry. Start shows the real sprite only when the
 * PlayerPrefs flag stored under the entry's Name is 1, otherwise a placeholder. Tapping an
 * unlocked entry opens the shared detail panel with a scale-in tween and hands the indices and
 * credits to ImageSwitcher.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageScript : MonoBehaviour {

    public Entity_Sheet3 database;

    public int sheetnumber;
    public int number;

    public Image image;

    public GameObject panel;

    public ImageChenger ImageSwitcher;

    public string illustrator;
    public string sns;

    /// <summary>
    /// Set while the open tween runs; it blocks repeated taps until fin clears it.
    /// </summary>
    private bool or;

    
    
    void Start () {
        
        

        if (PlayerPrefs.GetInt(database.sheets[sheetnumber].list[number].Name, 0) == 1)
        {
            image.sprite = Resources.Load("RewardImage/" + database.sheets[sheetnumber].list[number].Name, typeof(Sprite)) as Sprite;
        }
        // A stored value other than 0 or 1 matches neither branch and leaves the sprite as set in
        // the scene.
        if (PlayerPrefs.GetInt(database.sheets[sheetnumber].list[number].Name, 0) == 0)
        {
            image.sprite = Resources.Load("RewardImage/" + "hatena", typeof(Sprite)) as Sprite;
        }
    }

    public void detiel()
    {
        
        if (!or)
        {
            // Entries whose flag is still 0 do nothing when tapped.
            if (PlayerPrefs.GetInt(database.sheets[sheetnumber].list[number].Name, 0) == 1)
            {
                or = true;
                panel.SetActive(true);

                // ImageChenger.back leaves the panel scaled to 0, so this grows it back to full
                // size; completion calls fin on this object, not on the panel.
                iTween.ScaleTo(panel, iTween.Hash("x", 1,
                                                             "y", 1,
                                                             "time", 0.2f,
                                                             "easetype", iTween.EaseType.linear,
                                                             "oncomplete", "fin",
                                                            "oncompletetarget", gameObject)
                                                   );
                ImageSwitcher.changeimage(sheetnumber, number, this.illustrator, this.sns);
            }
        }
    }

    public void fin()
    {
        or = false;
    }
}
