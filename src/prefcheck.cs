/*
 * On Start, sets PlayerPrefs flags to 1 for nine database entries chosen by fixed sheet and row
 * indices, keyed by each entry's Name.
 */
using UnityEngine;

public class prefcheck : MonoBehaviour
{
    public Entity_Sheet3 database;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt(database.sheets[1].list[0].Name,1);
        // Sheet 2 needs at least 100 rows, or reading row 99 throws.
        PlayerPrefs.SetInt(database.sheets[2].list[98].Name,1);
        PlayerPrefs.SetInt(database.sheets[2].list[99].Name,1);
        PlayerPrefs.SetInt(database.sheets[3].list[0].Name,1);
        PlayerPrefs.SetInt(database.sheets[0].list[0].Name,1);
        PlayerPrefs.SetInt(database.sheets[0].list[1].Name,1);
        PlayerPrefs.SetInt(database.sheets[0].list[2].Name,1);
        PlayerPrefs.SetInt(database.sheets[0].list[5].Name,1);
        PlayerPrefs.SetInt(database.sheets[0].list[6].Name,1);
    }
}
