/*
 * Shows the detail view for one reward image. changeimage loads the entry's sprite, fills the two
 * captions and remembers the indices. Those indices feed set and the enlarged view. back shrinks
 * the panel with iTween, and fin deactivates it only once that tween completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageChenger : MonoBehaviour
{
    public Image image;
    public Image imagebig;

    public GameObject big;

    public Entity_Sheet3 database;

    public int sheetnumber;
    public int listnumber;

    public Text text1;
    public Text text2;

    public string backsheetkey = "backsheet";
    public string backlistkey = "backlist";

    public void changeimage(int sheetIndex, int listIndex, string illustratorName, string snsName)
    {
        sheetnumber = sheetIndex;
        listnumber = listIndex;

        // The sprite is loaded by the entry's Name under RewardImage; if no sprite exists at that
        // path, the cast yields null and the image shows nothing.
        image.sprite = Resources.Load("RewardImage/" + database.sheets[sheetIndex].list[listIndex].Name, typeof(Sprite)) as Sprite;

        text1.text = illustratorName;
        text2.text = snsName;
    }

    public void back()
    {
        
        // Passing gameObject as the oncomplete target makes iTween call fin on this object after
        // 0.2 seconds, so deactivation waits for the shrink.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0,
                                                         "y", 0,
                                                         "time", 0.2f,
                                                         "easetype", iTween.EaseType.linear,
                                                         "oncomplete", "fin",
                                                         "oncompletetarget", gameObject)

                                           );
    }

    public void fin()
    {
        
        gameObject.SetActive(false);
    }

    public void full()
    {
        big.SetActive(true);
        // Copies whatever sprite is shown at the time, so changeimage must have run for the
        // enlarged view to match.
        imagebig.sprite = image.sprite;
    }

    public void small()
    {
        big.SetActive(false);
    }

    public void set()
    {
        // Anything reading these back must use the same public key strings.
        PlayerPrefs.SetInt(backsheetkey, sheetnumber);
        PlayerPrefs.SetInt(backlistkey, listnumber);
    }
}
