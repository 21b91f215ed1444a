/*
 * Drives the song-select screen. Touch(i) records the tapped song index, shows its full-combo
 * markers and, if the song is unlocked, fills in its title, artist and level texts and allows
 * selection. Go then opens the difficulty panel and shows only the difficulty buttons whose chart
 * has a nonzero OK flag. EasySelect or HardSelect stores the song and difficulty in static fields,
 * plays a timed intro sequence and loads "SampleScene" after 5 s. tofalse closes the panel again.
 * Dselectnow, noselect and goor are flags that control which of these calls is allowed to act.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Select : MonoBehaviour
{
    /// <summary>
    /// Loaded in Awake. Go indexes both assets by a, so each asset needs a sheet for every index
    /// Touch can make selectable.
    /// </summary>
    private Entity_Sheet1 Charts;
    private Entity_Sheet2 Charts2;
    public Entity_Sheet3 database;
    public AssistToggle assist;
    public int MusicNumber;
    public bool Dselectnow;
    public GameObject Dpanel;
    public ParticleSystem particle1;
    public ParticleSystem particle2;
    public GameObject EasyButton;
    public GameObject HardButton;
    public Text Easy;
    public Text Hard;
    /// <summary>
    /// A latch for EasySelect and HardSelect. Nothing in this class sets it back to false, so only
    /// the first pick counts until the scene is loaded again.
    /// </summary>
    private bool goor;
    /// <summary>
    /// Static so the chosen song index survives SceneManager.LoadScene into the stage scene.
    /// </summary>
    public static int Snum;
    /// <summary>
    /// 0 means Easy and 1 means Hard. These are the same digits Touch uses in its "0full" and
    /// "1full" PlayerPrefs keys.
    /// </summary>
    public static int Diffcult;
    public string musicname;
    public Text Title;
    public Text name1;
    public Text name2;
    public Text highscore;
    public Text difficult;
    public Text name3;
    public AudioSource[] audios;
    public Move[] move;
    public ParticleSystem particleobj;
    public GameObject Titleobj;
    public GameObject artistobj;
    public GameObject difficultyobj;
    public GameObject reimu;
    public GameObject marisa;
    public Text title;
    public Text artist;
    public Text difficulty;
    /// <summary>
    /// Static strings that carry the title (names), artist (names1) and difficulty label (names2)
    /// across the scene load.
    /// </summary>
    public static string names;
    public static string names1;
    public static string names2;
    public string easylv;
    public string hardlv;
    public GameObject magiccircle;
    /// <summary>
    /// Set to true only when Touch matched an unlocked song, and set to false otherwise. Go does
    /// nothing while this is false.
    /// </summary>
    private bool noselect;
    /// <summary>
    /// The song index last passed to Touch. It indexes the chart sheets in Go and becomes Snum on
    /// selection.
    /// </summary>
    public int a;
    public GameObject detiel;
    public GameObject fullobj1;
    public GameObject fullobj2;

    public void Awake()
    {
        noselect = false;
        // The "as" casts yield null if the asset is missing or of another type, and Go would then
        // throw when it dereferences them.
        Charts = Resources.Load("Charts") as Entity_Sheet1;
        Charts2 = Resources.Load("Hard") as Entity_Sheet2;

    }
   

    public void Go()
    {
        // The panel opens only if it is not already open or still closing, and only after an
        // unlocked song has been touched.
        if (!Dselectnow && noselect)
        {
            Dpanel.SetActive(true);
            Dselectnow = true;
            particleobj.Stop();
            // The scale-up assumes the panel was left at scale 0 by tofalse or by the scene setup.
            iTween.ScaleTo(Dpanel, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "easetype", iTween.EaseType.linear));
            // Only row 0 of the song's sheet is read. For example, OK = 0 in
            // Charts2.sheets[a].list[0] hides Hard while Easy can still show.
            if (Charts.sheets[a].list[0].OK == 0)
            {
                EasyButton.SetActive(false);
            }
            if (Charts.sheets[a].list[0].OK != 0)
            {
                EasyButton.SetActive(true);
            }
            if (Charts2.sheets[a].list[0].OK == 0)
            {
                HardButton.SetActive(false);
            }

            if (Charts2.sheets[a].list[0].OK != 0)
            {
                HardButton.SetActive(true);
            }
        }
    }

    public void EasySelect()
    {
        if (!goor)
        {
            goor = true;
            assist.togglecheck();
            Snum = a;
            Diffcult = 0;
            // Timeline from the tap: 0 s plays audios[0] and audios[1] and stops audios[2].
            // audios[1] is played again at 0.2 s. The reimu, marisa and title tweens start at 1 s,
            // 1.5 s and 2 s, and the scene loads at 5 s.
            Invoke("Stagestart", 5f);
            audios[0].Play();
            move[0].reverce2();
            move[1].reverce();
            audios[2].Stop();
            Invoke("audioplay", 0.2f);
            Invoke("reimugo", 1f);
            Invoke("marisago", 1.5f);
            Invoke("titlego", 2f);
            audios[1].Play();
            // names2 and difficulty.text get the level string that Touch stored for the current
            // song.
            names2 = easylv;
            difficulty.text = names2;
            Titleobj.SetActive(true);
            artistobj.SetActive(true);
            difficultyobj.SetActive(true);
            marisa.SetActive(true);
            reimu.SetActive(true);
            iTween.ScaleTo(magiccircle, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            // The circle is destroyed after 1 s, which lets the 0.5 s bounce finish first.
            Destroy(magiccircle, 1f);
        }
    }

    public void HardSelect()
    {
        if (!goor)
        {
            goor = true;
            assist.togglecheck();
            Snum = a;
            Diffcult = 1;
            // Same sequence as EasySelect, differing only in Diffcult = 1 and the use of hardlv.
            Invoke("Stagestart", 5f);
            audios[0].Play();
            move[0].reverce2();
            move[1].reverce();
            audios[2].Stop();
            Invoke("audioplay", 0.2f);
            Invoke("reimugo", 1f);
            Invoke("marisago", 1.5f);
            Invoke("titlego", 2f);
            audios[1].Play();
            names2 = hardlv; 
            difficulty.text = names2;
            Titleobj.SetActive(true);
            artistobj.SetActive(true);
            difficultyobj.SetActive(true);
            marisa.SetActive(true);
            reimu.SetActive(true);
            iTween.ScaleTo(magiccircle, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            Destroy(magiccircle, 1f);
        }
    }

    public void tofalse()
    {
        if (Dselectnow)
        {
            // Shrinks the panel over 0.25 s. Dselectnow stays true until setf runs at 0.5 s, so Go
            // cannot reopen the panel while it is still shrinking.
            iTween.ScaleTo(Dpanel, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "easetype", iTween.EaseType.linear));
            Invoke("setf", 0.5f);
            // Restarts the particle effect that Go stopped when the panel opened.
            particleobj.Play();
        }
    }

    public void setf()
    {
        Dpanel.SetActive(false);
        Dselectnow = false;
    }

    void audioplay()
    {
        audios[1].Play();
    }

    void Stagestart()
    {
        SceneManager.LoadScene("SampleScene");
    }

    void reimugo()
    {
        // Absolute move to x = 6, y = -1 over 1 s. marisago mirrors this at x = -6.
        iTween.MoveTo(reimu, iTween.Hash("x", 6, "y", -1, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
    }

    void marisago()
    {
        iTween.MoveTo(marisa, iTween.Hash("x", -6, "y", -1, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
    }

    void titlego()
    {
        // titlego scales only x for the title and artist, so their y scale must already be nonzero
        // from scene setup. The difficulty label is scaled on both axes.
        iTween.ScaleTo(Titleobj, iTween.Hash("x", 1, "time", 0.75f,  "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(artistobj, iTween.Hash("x", 1, "time", 0.75f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(difficultyobj, iTween.Hash("x", 1, "y", 1, "time", 0.75f, "easetype", iTween.EaseType.linear));
    }

    public void Touch(int i)
    {
        // The index is recorded even for a locked song. Go stays blocked in that case because the
        // else branch clears noselect.
        a = i;
        if (!detiel.activeSelf)
        {
            detiel.SetActive(true);
        }

        // The keys are those GameEnd writes: i, the difficulty, then "full", for example "30full"
        // for easy and "31full" for hard.
        if (PlayerPrefs.GetInt((i + "0full"), 0) == 1)
        {
            fullobj1.SetActive(true);
        }
        else
        {
            fullobj1.SetActive(false);
        }

        if (PlayerPrefs.GetInt((i + "1full"), 0) == 1)
        {
                fullobj2.SetActive(true);
           
        }
        else
        {
            fullobj2.SetActive(false);
        }

        // Because && short-circuits, database.sheets[0].list[i] is read only in the branch where i
        // matches. For example, i = 4 reads list[4], and i values above 9 read no row at all.
        if (i == 0 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "おてんば恋娘 アレンジ";
            names1 = "Composer A";
            // The level strings are stored so that EasySelect and HardSelect can copy them into
            // names2 when the player picks a difficulty.
            easylv = "2";
            hardlv = "4";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";

        }
        else if (i == 1 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "Dancing Furies";
            names1 = "Composer B";
            easylv = "4";
            hardlv = "10";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";

        }
        else if (i == 2 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "亡き王女の為のセプテット\nお料理BGM";
            names1 = "Composer C";
            easylv = "3";
            hardlv = "5";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";

        }
        else if (i == 3 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "Last core";
            names1 = "Composer D";
            easylv = "5";
            hardlv = "7";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";

        }
        else if (i == 4 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "Out of the Sky";
            names1 = "Composer E";
            easylv = "4";
            hardlv = "8";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "オリジナル";

        }
        else if (i == 5 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "Golden Apple";
            names1 = "Composer F";
            easylv = "3";
            hardlv = "6";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";

        }
        else if (i == 6 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "Collapse of the Labyrinth";
            names1 = "Composer G";
            easylv = "5";
            hardlv = "9";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "オリジナル";

        }
        else if (i == 7 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "幽雅に咲かせ、墨染の桜\n【Dubstep,House Remix】";
            names1 = "Composer H";
            easylv = "6";
            hardlv = "9";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";
        }
        else if (i == 8 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "七色アステリズム";
            names1 = "Composer I";
            easylv = "7";
            hardlv = "10";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";
        }
        else if (i == 9 && PlayerPrefs.GetInt(database.sheets[0].list[i].Name, 0) == 1)
        {
            noselect = true;
            names = "ネクロファンタジア　メタル風アレンジ";
            names1 = "Composer J";
            easylv = "5";
            hardlv = "8";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
            Easy.text = easylv;
            Hard.text = hardlv;
            name3.text = "東方アレンジ";
        }
        else
        {
            noselect = false;
            names = "???";
            names1 = "???";
            name3.text = "???";
            Title.text = names;
            title.text = names;
            name1.text = names1;
            artist.text = names1;
        }

    }
}
