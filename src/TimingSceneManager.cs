/*
 * Runs a 120 BPM calibration scene. Start builds a beat timetable and 100 tap notes queued on lane
 * L, and Update releases one note per beat until every note is out. Music starts 3 s plus the
 * stored "Delay" after Start, while the note schedule always uses a fixed 3 s. Changing Delay
 * therefore shifts the audio against the notes.
 */
using UnityEngine;
using System.Collections;　// required for Coroutines
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class TimingSceneManager : MonoBehaviour
{
    private Entity_Sheet1 Charts;
    public GameObject TapNote;
    public GameObject SlideNote;
    public GameObject delay;
    public TapZone R;
    public TapZone MR;
    public TapZone ML;
    public TapZone L;
    public SpriteRenderer[] Effects;
    private const string DelayKey = "Delay";
    private const string criticalKey = "Critical";
    private AudioSource audioSource;
    public float time;
    public float nexttime;
    /// <summary>
    /// Beat times in seconds, with 101 entries: 0, 0.5, ... 50.0. Update consumes them from the
    /// front.
    /// </summary>
    public List<float> nexttimelist;
    private bool gamenow;
    public float BPM;
    public float criticaltime;
    public List<GameObject> note1List = new List<GameObject>();
    private int next;
    private int tap1;
    private int tap2;
    private int tap3;
    private int tap4;
    private int slide1;
    private int slide2;
    private int slide3;
    private int slide4;
    private int i;
    private int a;
    public int sheetnumber;
    private float ippaku;
    public ComboCount combo;
    public Text ScoreText;
    private int t1;
    public Move[] move;

    void Awake()
    {
        // The note travel time in seconds, from the Speedsetting value (default 1.5).
        criticaltime = PlayerPrefs.GetFloat(criticalKey, 1.5f);
        sheetnumber = 5;
        Charts = Resources.Load("Charts") as Entity_Sheet1;
    }



    // Use this for initialization
    void Start()
    {
        t1 = 0;

        // With Delay = -0.2, the music starts at 2.8 s. The note schedule does not change.
        Invoke("MusicStart", 3 + PlayerPrefs.GetFloat(DelayKey, 0));
        gamenow = true;
        // For a 1536×2048 screen the rate is 0.5, which gives a resolution of 768×1024.
        float resolutionRate = 1024.0f / Screen.height; //高さを1024に
        if (resolutionRate > 1.0)  //Heightが1024未満なら、上の値のままで。
            resolutionRate = 1.0f;
        int width = (int)(Screen.width * resolutionRate);
        int height = (int)(Screen.height * resolutionRate);
        // The last argument is the preferred refresh rate.
        Screen.SetResolution(width, height, true, 15);
        i = 0;
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = Resources.Load("Sound/Tempo120") as AudioClip;
        BPM = 120.0f;
        // One beat lasts 60 / 120 = 0.5 s.
        ippaku = 60.0f / BPM;
        nexttimelist.Add(0.0f);
        for (int i = 0; i != 100; i++)
        {
            nexttime = nexttime + ippaku;
            nexttimelist.Add(nexttime);
        }

        {
            for (int i = 0; i != 100; i++)
            {
                GameObject prefab;
                // Each note starts at (-0.75, 5) and moves linearly to (-9.6, -12) over
                // criticaltime seconds.
                prefab = Instantiate(TapNote, new Vector3(-0.75f, 5, 0), TapNote.transform.rotation);
                prefab.transform.SetAsLastSibling();
                Note note = prefab.GetComponent<Note>();
                note.notevarue = 1;
                note.testnote = true;
                note.criticaltime = criticaltime;
                // GameObject.Find requires objects named Effect1, Effect2 and Effect3 in the
                // scene. Otherwise GetComponent is called on null and throws.
                note.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                note.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                note.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                note.collider = prefab.gameObject.GetComponent<BoxCollider2D>();
                // Lane L judges the notes in the same order as note1List releases them.
                L.AllList.Add(prefab.GetComponent<Note>());
                iTween.MoveTo(prefab, iTween.Hash("x", -9.6, "y", -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note1List.Add(prefab);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (gamenow)
        {
            time += Time.deltaTime;
            // A note is released half its travel time before the beat plus the 3 s lead-in. With
            // criticaltime 1.5, beat 0 releases at 2.25 s. NoteIns ends the run after the 100th
            // note.
            if (time >= nexttimelist[0] + 3 - criticaltime / 2f)
            {
                NoteIns();
                nexttimelist.RemoveAt(0);

            }
        }
    }

    public void GameEnd()
    {
        SceneManager.LoadScene("Timing");
    }

    public void Back()
    {
        SceneManager.LoadScene("Select");
        audioSource.Stop();
    }

    void MusicStart()
    {
        audioSource.Play();
    }

    public void NoteIns()
    {
        // Releases notes in creation order. The 101st timetable entry is never reached, because
        // gamenow turns false after note 100.
        note1List[0].SetActive(true);
        note1List.RemoveAt(0);
        if (note1List.Count == 0)
        {
            gamenow = false;
        }
    }

    public void Back2()
    {
        SceneManager.LoadScene("Speed");
    }
}
