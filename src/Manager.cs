/*
 * Runs one play session of a four-lane rhythm game, and a scripted tutorial when Timingstage is
 * set. In play, Awake loads the easy or hard chart asset, counts every scorable note and derives a
 * per-note score. Start then builds every note object ahead of time, wires it to its lane's touch
 * zone, effects and sounds, queues it per lane, and turns the chart's Next column into a list of
 * spawn times. Update advances a clock; when the head spawn time is reached, NoteIns reads the
 * next chart row and activates the head of each matching lane queue, so row order, spawn-time
 * order and queue order must stay in step. A row whose Tap1 is 810 ends the chart, and GameEnd
 * then judges a full combo before showing Result; the tutorial instead runs a coroutine that shows
 * messages and replays small charts through tapnotetutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps all session state in fields shared by Awake, Start, Update, NoteIns and the tutorial
/// coroutine. Several of them (i, next, time, nexttime and the t1..L4 column fields) are reused
/// from one phase to the next, so each phase depends on the previous one leaving or resetting them
/// at the right value.
/// </summary>
public class Manager : MonoBehaviour {
    //データベース用
    Entity_Sheet1 Charts;
    /// <summary>
    /// Hard chart asset, loaded in Awake when the difficulty is 1. Its rows are read through the
    /// same field names as the easy asset (Tap1..4, Slide1..4, Long1..4, Next, BPM, Offset, Name),
    /// so the easy and hard branches differ only in which asset they index.
    /// </summary>
    Entity_Sheet2 Charts2;
    /// <summary>
    /// Tutorial chart asset, loaded from the "tutorial" resource on every tapnotetutorial call.
    /// NoteIns reads from it whenever Timingstage is set, whatever the difficulty.
    /// </summary>
    Entity_Sheet5 Charts3;
    public Text text;
    /// <summary>
    /// Result panel, switched on by Result at the very end of the closing sequence.
    /// </summary>
    public GameObject result;
    //ノーツやエフェクト等の初期化
    public GameObject TapNote,SlideNote,LongNote,LongNoteFin, ShakeNote;
    public GameObject delay;
    /// <summary>
    /// Per-lane objects handed to each note. The index runs opposite to lane order: lane 1 (start x
    /// -0.75) gets shine[3], lane 2 gets shine[2], lane 3 gets shine[1] and lane 4 (start x 0.75)
    /// gets shine[0]. The array needs at least four entries.
    /// </summary>
    public Shine[] shine;
    //難易度判断用
    int difficult;
    /// <summary>
    /// Lane touch zones. Every tap, shake, slide and hold-start note is added to its zone's AllList
    /// and stored back on the note as Note.T; lane 1 maps to L, lane 2 to ML, lane 3 to MR and lane
    /// 4 to R.
    /// </summary>
    public TapZone R, MR, ML, L;
    /// <summary>
    /// Audio sources passed to the notes: da goes to tap, shake and hold notes, and sa goes to
    /// slide notes only.
    /// </summary>
    public AudioSource da, sa;
    public SpriteRenderer[] Effects;
    /// <summary>
    /// Music player created at run time with AddComponent. In play it is added once in Start. In
    /// the tutorial a new one is added on every tapnotetutorial call, and the field then points at
    /// the newest one, so Stop in NoteIns acts only on that one.
    /// </summary>
    AudioSource audioSource;
    //ノーツ配置時間
    public float time;
    //次のスポーンまでの時間
    public float nexttime;
    //書いてあるテンポを見るのに使っています。
    public List<float> nexttimelist;
    //途中退室で解放する用
    bool gamenow;
    //BPM
    public float BPM;
    /// <summary>
    /// Travel time in seconds of each note's iTween move, read from PlayerPrefs "Critical" with 1.5
    /// as the default. Update also uses half of it to move every spawn earlier, so changing it
    /// changes both the note speed and the spawn timing.
    /// </summary>
    public float criticaltime;
    //各種変数
    int next;
    /// <summary>
    /// Column values of the row NoteIns is spawning. 0 means the column is empty, 1 and 2 choose
    /// the note kind, and 810 in tap1 marks the end row of the chart.
    /// </summary>
    int tap1, tap2, tap3, tap4, slide1, slide2, slide3, slide4;
    /// <summary>
    /// Hold columns of the row NoteIns is spawning: 1 is a hold start and 2 a hold end.
    /// </summary>
    int Long1, Long2, Long3, Long4, Longfin1, Longfin2, Longfin3, Longfin4;
    /// <summary>
    /// i is the row cursor for NoteIns. It is set to 0 before each chart starts and is advanced
    /// once per spawned row.
    /// </summary>
    int i,a;
    /// <summary>
    /// Index of the song sheet inside the chart asset. For play it comes from Select.Snum; the
    /// tutorial coroutine sets it to 0, 1 or 2 before each practice chart.
    /// </summary>
    public int sheetnumber;
    /// <summary>
    /// Length of one beat in seconds, 60 / BPM. At 120 BPM it is 0.5, and at 150 BPM it is 0.4.
    /// </summary>
    float ippaku;


    /// <summary>
    /// Tap and shake notes counted in Awake, that is tap-column values 1 or 2.
    /// </summary>
    public int Notecount = 0;
    /// <summary>
    /// Slide notes counted in Awake. Only value 1 counts, matching the only slide value that Start
    /// builds.
    /// </summary>
    public int Slidecount = 0;
    /// <summary>
    /// Hold starts and hold ends counted in Awake. Each complete hold adds 2, because both ends are
    /// judged.
    /// </summary>
    public int LongCount = 0;
    /// <summary>
    /// Total number of judged notes, set in Awake. GameEnd compares it with parfect + great to
    /// decide a full combo. Because it is a float, the 1000000 / Fullcount division in Awake is
    /// done in floating point before the ceiling is taken.
    /// </summary>
    public float Fullcount = 0;

    /// <summary>
    /// Points awarded for one note: the ceiling of 1,000,000 / Fullcount. Every Note built later
    /// receives a copy of this value.
    /// </summary>
    public int Score;

    /// <summary>
    /// Judgement counters. This class never raises them; GameEnd only reads parfect and great.
    /// </summary>
    public int parfect;
    public int great;
    public int good;
    public int miss;


    public Text ScoreText;
    /// <summary>
    /// Column values used while building notes in Start and tapnotetutorial, and as stop flags in
    /// Awake's counting loops. Each of those loops runs until its field reads 810, so a field must
    /// be back at 0 before another loop over the same column can run.
    /// </summary>
    int t1, t2, t3, t4, s1, s2, s3, s4, L1, L2, L3, L4, LF1, LF2, LF3, LF4;
    /// <summary>
    /// Two animated UI pieces used by the closing sequence. GameEnd or GameEnd2 calls reverce2 on
    /// move[0] and reverce on move[1], and Result calls removeact on both.
    /// </summary>
    public Move[] move;









    /// <summary>キータイミングの難易度調整用キー </summary>
    private const string offsetKey = "offset";
    /// <summary>
    /// PlayerPrefs key for criticaltime; the offset key above holds the player's timing offset,
    /// which is added to the music start delay.
    /// </summary>
    private const string criticalKey = "Critical";

    /// <summary>
    /// Table of reward images. Awake picks a sheet and list entry by the saved indices (defaults 2
    /// and 99) and loads the sprite named by that entry from Resources/RewardImage.
    /// </summary>
    public Entity_Sheet3 database;

    public Image image;

    /// <summary>
    /// Receives the clear call from GameEnd, with the sheet index, the difficulty and the
    /// full-combo flag.
    /// </summary>
    public ComboCount combo;
    public fullcombochara f;
    /// <summary>
    /// Sound id given to tap, shake and hold notes as soundId1.
    /// </summary>
    public int Se1;
    /// <summary>
    /// Sound id given to slide notes as soundId1.
    /// </summary>
    public int Se2;

    /// <summary>
    /// Set in Awake when the saved "nose" preference equals 1, and copied into each note as noseor.
    /// It stays false in tutorial mode because Awake skips that read.
    /// </summary>
    private bool nose;

    /// <summary>
    /// Saved "chara" selection, 0 by default, copied into every note. In tutorial mode Awake does
    /// not read it, so it stays 0.
    /// </summary>
    private int skillnumber;



    /// <summary>
    /// Switches the component into tutorial mode. Awake then skips chart loading and counting,
    /// Start only starts the coroutine, and both Update and NoteIns use the tutorial chart and its
    /// own running flag.
    /// </summary>
    public bool Timingstage;
    //チュートリアル用
    [SerializeField]
    private Message message;
    /// <summary>
    /// Message panel switched on by every tutorial message step.
    /// </summary>
    [SerializeField]
    private GameObject tutorialmessage;
    /// <summary>
    /// Character image shown beside tutorial messages and hidden before title calls and practice
    /// charts.
    /// </summary>
    [SerializeField]
    private GameObject charaobj;
    [SerializeField]
    private Image charaimg;
    /// <summary>
    /// Progress counter that the tutorial coroutine waits on. Within this class only NoteIns raises
    /// it, on the end row of a tutorial chart; every message step therefore depends on this public
    /// field being raised from outside.
    /// </summary>
    public int tutorialstep;

    /// <summary>
    /// Title banner turned on by FadeIn; SetValue drives the alpha of its image and text.
    /// </summary>
    [SerializeField]
    private GameObject title;
    [SerializeField]
    private Image titleimg;
    [SerializeField]
    private Text titletxt;
    /// <summary>
    /// Sample note visuals shown one at a time while the tutorial describes each note kind: index 0
    /// for tap, 1 for slide, 2 for shake and 3 for hold.
    /// </summary>
    [SerializeField]
    private GameObject[] notes;
    /// <summary>
    /// True while a tutorial chart is playing. It gates spawning in Update, is set by
    /// tapnotetutorial and is cleared by NoteIns on the chart's end row.
    /// </summary>
    bool tutorialgamenowor;
    /// <summary>
    /// Scene loader called by eee when the tutorial finishes.
    /// </summary>
    [SerializeField]
    private SceneLoader loader;


    /// <summary>
    /// Pieces played in reverse by Select2 before the Select scene is loaded.
    /// </summary>
    public Move move1;
    public Move move2;
    /// <summary>
    /// Number of taps on the back control: the first tap only changes the prompt text, and the
    /// second leaves the scene.
    /// </summary>
    int tapnum;
    public Text backtext;
    /// <summary>
    /// Back control, hidden by GameEnd so it cannot be used during the closing sequence.
    /// </summary>
    public GameObject back;









    //ゲームスタート
    void Awake () {

        // Read before anything else, because every note built in Start copies this value. The
        // default is 1.5 s when nothing is saved.
        criticaltime = PlayerPrefs.GetFloat(criticalKey,1.5f);

        // Only normal play loads a chart and counts its notes here. The tutorial loads its own
        // chart later in tapnotetutorial and never sets Score or Fullcount.
        if(!Timingstage){
            // Any saved value other than 1 leaves nose false.
            if(PlayerPrefs.GetInt(nosekey,0)== 1){
                nose = true;
            }
            skillnumber = PlayerPrefs.GetInt("chara",0);
            //イメージ画像
            image.sprite = Resources.Load("RewardImage/" + database.sheets[PlayerPrefs.GetInt(backsheetkey,2)].list[PlayerPrefs.GetInt(backlistkey,99)].Name, typeof(Sprite)) as Sprite;

            // Difficulty and song index come from static fields on Select. Only 0 (asset "Charts")
            // and 1 (asset "Hard") load anything; any other value leaves every count, Fullcount
            // and Score at 0, and Start then builds nothing.
            difficult = Select.Diffcult;
            if (difficult == 0){
                sheetnumber = Select.Snum;

                // Easy chart asset. Each sheet is one song, and each entry in a sheet's list is
                // one timed row with four tap, four slide and four hold columns.
                Charts = Resources.Load("Charts") as Entity_Sheet1;

                // Each column is scanned on its own from row 0 until it reads 810, counting the
                // values 1 and 2. The 810 row is read but not counted. For example, a Tap1 column
                // reading 1, 0, 2, 810 adds 2 to Notecount. A column with no 810 keeps indexing
                // past the end of the list.
                int tap1Row = 0;
                while(t1 != 810){
                    t1 = Charts.sheets[sheetnumber].list[tap1Row].Tap1;
                    if(t1 == 1 || t1 == 2)
                    {
                        Notecount++;
                    }
                    tap1Row++;
                }
                // The counter t2 is a separate field, so this scan starts fresh even though the
                // Tap1 scan left t1 at 810.
                int tap2Row = 0;
                while(t2 != 810){
                    t2 = Charts.sheets[sheetnumber].list[tap2Row].Tap2;
                    if(t2 == 1 || t2 == 2)
                    {
                        Notecount++;
                    }
                    tap2Row++;
                }
                int tap3Row = 0;
                while(t3 != 810){
                    t3 = Charts.sheets[sheetnumber].list[tap3Row].Tap3;
                    if(t3 == 1 || t3 == 2)
                    {
                        Notecount++;
                    }
                    tap3Row++;

                }
                int tap4Row = 0;
                while(t4 != 810){
                    t4 = Charts.sheets[sheetnumber].list[tap4Row].Tap4;
                    if(t4 == 1 || t4 == 2)
                    {
                        Notecount++;
                    }
                    tap4Row++;
                }
                // Slide columns count only the value 1, the only slide value that Start and
                // tapnotetutorial turn into a note.
                int slide1Row = 0;
                while(s1 != 810) {
                    s1 = Charts.sheets[sheetnumber].list[slide1Row].Slide1;
                    if(s1 == 1){
                        Slidecount++;
                    }
                    slide1Row++;

                }
                int slide2Row = 0;
                while(s2 != 810) {
                    s2 = Charts.sheets[sheetnumber].list[slide2Row].Slide2;
                    if(s2 == 1){
                        Slidecount++;
                    }
                    slide2Row++;
                }
                int slide3Row = 0;
                while(s3 != 810) {
                    s3 = Charts.sheets[sheetnumber].list[slide3Row].Slide3;
                    if(s3 == 1){
                        Slidecount++;
                    }
                    slide3Row++;
                }
                int slide4Row = 0;
                while(s4 != 810) {
                    s4 = Charts.sheets[sheetnumber].list[slide4Row].Slide4;
                    if(s4 == 1){
                        Slidecount++;
                    }
                    slide4Row++;
                }
                // Hold starts (1) and ends (2) both count, so each hold adds two judgements. Two
                // holds in lane 1 with rows 1, 0, 2, 1, 2, 810 add 4.
                int long1Row = 0;
                while(L1 != 810){
                    L1 = Charts.sheets[sheetnumber].list[long1Row].Long1;
                    if(L1 == 1 || L1 == 2){
                        LongCount++;
                    }
                    long1Row++;
                }
                int long2Row = 0;
                while(L2 != 810){
                    L2 = Charts.sheets[sheetnumber].list[long2Row].Long2;
                    if(L2 == 1 || L2 == 2){
                        LongCount++;
                    }
                    long2Row++;
                }
                int long3Row = 0;
                while(L3 != 810){
                    L3 = Charts.sheets[sheetnumber].list[long3Row].Long3;
                    if(L3 == 1 || L3 == 2){
                        LongCount++;
                    }
                    long3Row++;
                }
                int long4Row = 0;
                while(L4 != 810){
                    L4 = Charts.sheets[sheetnumber].list[long4Row].Long4;
                    if(L4 == 1 || L4 == 2){
                        LongCount++;
                    }
                    long4Row++;
                }

                // Fullcount sums the three counts, and Score becomes the ceiling of 1,000,000
                // divided by it. With 250 notes that is exactly 4000; with 300 notes, 3333.33
                // rounds up to 3334, so a perfect run can total slightly over 1,000,000.
                Fullcount = Notecount + Slidecount + LongCount;
                Score = Mathf.CeilToInt(1000000/Fullcount);

            }
            // Same counting against the hard asset. Only the chart source differs, so both
            // branches must be changed together when the rules change.
            if (difficult == 1){
                sheetnumber = Select.Snum;

                // Hard chart asset, with the same row layout as the easy one.
                Charts2 = Resources.Load("Hard") as Entity_Sheet2;


                // Tap columns, as in the easy branch: values 1 and 2 are counted up to each
                // column's 810 row.
                int tap1Row = 0;
                while(t1 != 810){
                    t1 = Charts2.sheets[sheetnumber].list[tap1Row].Tap1;
                    if(t1 == 1 || t1 == 2)
                    {
                        Notecount++;
                    }
                    tap1Row++;
                }
                int tap2Row = 0;
                while(t2 != 810){
                    t2 = Charts2.sheets[sheetnumber].list[tap2Row].Tap2;
                    if(t2 == 1 || t2 == 2)
                    {
                        Notecount++;
                    }
                    tap2Row++;
                }
                int tap3Row = 0;
                while(t3 != 810){
                    t3 = Charts2.sheets[sheetnumber].list[tap3Row].Tap3;
                    if(t3 == 1 || t3 == 2)
                    {
                        Notecount++;
                    }
                    tap3Row++;

                }
                int tap4Row = 0;
                while(t4 != 810){
                    t4 = Charts2.sheets[sheetnumber].list[tap4Row].Tap4;
                    if(t4 == 1 || t4 == 2)
                    {
                        Notecount++;
                    }
                    tap4Row++;
                }
                // Slide columns of the hard chart, where only the value 1 is counted.
                int slide1Row = 0;
                while(s1 != 810) {
                    s1 = Charts2.sheets[sheetnumber].list[slide1Row].Slide1;
                    if(s1 == 1){
                        Slidecount++;
                    }
                    slide1Row++;

                }
                int slide2Row = 0;
                while(s2 != 810) {
                    s2 = Charts2.sheets[sheetnumber].list[slide2Row].Slide2;
                    if(s2 == 1){
                        Slidecount++;
                    }
                    slide2Row++;
                }
                int slide3Row = 0;
                while(s3 != 810) {
                    s3 = Charts2.sheets[sheetnumber].list[slide3Row].Slide3;
                    if(s3 == 1){
                        Slidecount++;
                    }
                    slide3Row++;
                }
                int slide4Row = 0;
                while(s4 != 810) {
                    s4 = Charts2.sheets[sheetnumber].list[slide4Row].Slide4;
                    if(s4 == 1){
                        Slidecount++;
                    }
                    slide4Row++;
                }
                // Hold columns of the hard chart, where starts and ends both count.
                int long1Row = 0;
                while(L1 != 810){
                    L1 = Charts2.sheets[sheetnumber].list[long1Row].Long1;
                    if(L1 == 1 || L1 == 2){
                        LongCount++;
                    }
                    long1Row++;
                }
                int long2Row = 0;
                while(L2 != 810){
                    L2 = Charts2.sheets[sheetnumber].list[long2Row].Long2;
                    if(L2 == 1 || L2 == 2){
                        LongCount++;
                    }
                    long2Row++;
                }
                int long3Row = 0;
                while(L3 != 810){
                    L3 = Charts2.sheets[sheetnumber].list[long3Row].Long3;
                    if(L3 == 1 || L3 == 2){
                        LongCount++;
                    }
                    long3Row++;
                }
                int long4Row = 0;
                while(L4 != 810){
                    L4 = Charts2.sheets[sheetnumber].list[long4Row].Long4;
                    if(L4 == 1 || L4 == 2){
                        LongCount++;
                    }
                    long4Row++;
                }

                // Same per-note score as in the easy branch. For example, 400 notes give 2500
                // points each.
                Fullcount = Notecount + Slidecount + LongCount;
                Score = Mathf.CeilToInt(1000000/Fullcount);

            }

        }


    }

    /// <summary>
    /// Runs after Awake and depends on the chart, difficulty and counters it left behind. In
    /// tutorial mode it only starts the coroutine; in play it builds every note of the chart at
    /// once, fills the spawn-time list and schedules the music.
    /// </summary>
    void Start () {
        //必要なタイミングデータ取得
        if(Timingstage){
            // The coroutine takes over from here; the play branch below is skipped.
            tutorial();
        }
        if(!Timingstage){
            //譜面用のノーツ配置
            if (difficult == 0){

                // Awake's counting loops left these fields at 810. They are set back to 0 so that
                // the placement loop below, which runs while t1 is not 810, is entered at all.
                t1 = 0;
                t2 = 0;
                t3 = 0;
                t4 = 0;
                s1 = 0;
                s2 = 0;
                s3 = 0;
                s4 = 0;
                L1 = 0;
                L2 = 0;
                L3 = 0;
                L4 = 0;
                LF1 = 0;
                LF2 = 0;
                LF3 = 0;
                LF4 = 0;





                // Note prefabs for the saved skin index, 0 by default. The hold start and end
                // prefabs share one folder, with 0 or 1 appended to the skin number: skin 2 loads
                // Hold/20 and Hold/21.
                TapNote = Resources.Load("Note/" + PlayerPrefs.GetInt(skinkey,0), typeof(GameObject)) as GameObject;
                SlideNote = Resources.Load("Slide/" + PlayerPrefs.GetInt(skinkey,0), typeof(GameObject)) as GameObject;
                ShakeNote = Resources.Load("Shake/" + PlayerPrefs.GetInt(skinkey,0), typeof(GameObject)) as GameObject;
                LongNote = Resources.Load("Hold/" + PlayerPrefs.GetInt(skinkey,0) + "0", typeof(GameObject)) as GameObject;
                LongNoteFin = Resources.Load("Hold/" + PlayerPrefs.GetInt(skinkey,0) + "1", typeof(GameObject)) as GameObject;





                // The music starts after 3 s plus the player's saved offset plus the chart's
                // first-row Offset. A saved 0.1 and a chart value of 0.25 start it at 3.35 s.
                // Update adds the same 3 s to every spawn time, and the offsets then shift the
                // audio against the notes.
                Invoke("MusicStart", 3.0f + PlayerPrefs.GetFloat(offsetKey,0.0f) + Charts.sheets[sheetnumber].list[0].Offset);
                // Starts the play clock and spawning in Update.
                gamenow = true;
                // Caps the render height at 1024 while keeping the aspect ratio. A 1536x2048
                // screen gives a scale of 0.5 and becomes 768x1024; screens 1024 high or less keep
                // their size because the scale is clamped to 1. The last argument is the preferred
                // refresh rate.
                float scale = 1024.0f / Screen.height;
                if (scale > 1.0f) scale = 1.0f;
                int width  = (int)(Screen.width * scale);
                int height = (int)(Screen.height * scale);
                Screen.SetResolution(width,height,true,15);
                // NoteIns starts reading from row 0.
                i = 0;

                audioSource = gameObject.AddComponent<AudioSource>();
                // Song clip named by the chart's first row, loaded from Resources/Sound.
                audioSource.clip = Resources.Load("Sound/" + Charts.sheets[sheetnumber].list[0].Name) as AudioClip;

                // The tempo is read from the first row only, so one BPM applies to the whole
                // chart.
                BPM = Charts.sheets[sheetnumber].list[0].BPM;
                ippaku = 60f/BPM;
                // Row 0 spawns at time 0. Each row's Next code then adds the gap to the following
                // row, so entry k is the sum of the gaps of rows 0 to k-1, and entries line up
                // with rows as long as every row before the end carries a known code.
                nexttimelist.Add(0);
                int o = 0;
                // Reads Next codes until one is 810. Code 1 adds four beats, 2 adds two beats, 4
                // one beat, 8 half a beat, 16 a quarter and 32 an eighth; 6 adds two thirds, 12
                // one third and 24 one sixth of a beat, and 816 adds three quarters. At 150 BPM,
                // codes 4, 8 and 816 give running times 0.4, 0.6 and 0.9 s. Any other code adds no
                // entry.
                while(next != 810){
                    next = Charts.sheets[sheetnumber].list[o].Next;

                    if(next == 1){
                        nexttime += ippaku * 4f;
                        nexttimelist.Add(nexttime);

                    }
                    if(next == 2){

                        nexttime += ippaku * 2f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 4){

                        nexttime += ippaku * 1f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 6){

                        nexttime += ippaku / 1.5f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 8){

                        nexttime += ippaku / 2f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 816){

                        nexttime += ippaku / 2f + ippaku / 4f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 12){

                        nexttime += ippaku / 3f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 16){

                        nexttime += ippaku / 4f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 24){

                        nexttime += ippaku / 6f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 32){

                        nexttime += ippaku / 8f;
                        nexttimelist.Add(nexttime);
                    }
                    o++;
                }
                // Row index for the build pass; it is separate from i, which NoteIns advances
                // during play.
                int p = 0;




                // Builds notes for every row up to and including the row whose Tap1 is 810,
                // reading all twelve columns of each row. Each object is created at y 5 in its
                // lane, given its iTween move and pushed onto a per-lane queue whose head NoteIns
                // later activates, so queue order equals row order.
                while(t1 != 810){
                    t1 = Charts.sheets[sheetnumber].list[p].Tap1;
                    t2 = Charts.sheets[sheetnumber].list[p].Tap2;
                    t3 = Charts.sheets[sheetnumber].list[p].Tap3;
                    t4 = Charts.sheets[sheetnumber].list[p].Tap4;
                    s1 = Charts.sheets[sheetnumber].list[p].Slide1;
                    s2 = Charts.sheets[sheetnumber].list[p].Slide2;
                    s3 = Charts.sheets[sheetnumber].list[p].Slide3;
                    s4 = Charts.sheets[sheetnumber].list[p].Slide4;
                    L1 = Charts.sheets[sheetnumber].list[p].Long1;
                    L2 = Charts.sheets[sheetnumber].list[p].Long2;
                    L3 = Charts.sheets[sheetnumber].list[p].Long3;
                    L4 = Charts.sheets[sheetnumber].list[p].Long4;

                    //ノーツ配置に必要な変数は１曲目　[3],という感じに取得することができます。




                    //縦１列のノーツ配置

                    if(t1 == 1)
                    {


                        // Lane 1 set-up: start x -0.75, a linear move to (-9.6, -12) over
                        // criticaltime, Effect1 to Effect3, shine[3], notevarue 1 and zone L.
                        // Lanes 2 to 4 repeat this with start x -0.25, 0.25 and 0.75, targets
                        // -3.1, 3.1 and 9.6, effects 4-6, 7-9 and 10-12, shine 2, 1 and 0, and
                        // zones ML, MR and R.
                        var tn1 = Instantiate(TapNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        tn1.transform.SetAsLastSibling();
                        // Each Note gets every shared reference it needs here: this Manager, the
                        // combo counter, three effect animators found by name, its own
                        // BoxCollider2D, and copies of Score, criticaltime, nose and skillnumber.
                        // Changing these fields later does not reach notes that are already built.
                        var n3 = tn1.GetComponent<Note>();
                        n3.manager = gameObject.GetComponent<Manager>();
                        n3.da = this.da;
                        n3.noseor = nose;
                        n3.skillnumber = skillnumber;
                        n3.shine = shine[3];
                        n3.notevarue = 1;
                        n3.Score = Score;
                        n3.criticaltime = criticaltime;

                        // GameObject.Find runs once for every note built and finds only active
                        // objects, so ComboCount and Effect1..Effect12 must be active in the scene
                        // when Start runs, or the note receives null.
                        n3.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n3.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        n3.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        n3.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        n3.collider = tn1.gameObject.GetComponent<BoxCollider2D>();
                        // Registers the note with lane 1's touch zone before its move is set up.
                        L.AllList.Add(n3);
                        //サウンドの設定
                        n3.soundId1 = Se1;


                        // The move uses a linear ease, so the speed is constant. From y 5 to y -12
                        // the note travels 17 units; with criticaltime 1.5 that is about 11.3
                        // units per second.
                        iTween.MoveTo(tn1,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        // Queued so that NoteIns activates exactly this object when its row comes
                        // up.
                        note1List.Add(tn1);
                        n3.T = L;

                    }
                    // Value 2 in a tap column builds a shake note from the ShakeNote prefab. It is
                    // wired like a tap note, also receives the Main Camera, and shares lane 1's
                    // tap queue, so taps and shakes in a lane are activated in one row order.
                    // Every note kind is spawned with the tap prefab's rotation.
                    if(t1 == 2){
                        var tn1 = Instantiate(ShakeNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        tn1.transform.SetAsLastSibling();
                        var n3 = tn1.GetComponent<Note>();
                        n3.manager = gameObject.GetComponent<Manager>();
                        n3.notevarue = 1;
                        n3.skillnumber = skillnumber;
                        n3.noseor = nose;
                        n3.da = this.da;
                        n3.shine = shine[3];
                        n3.Score = Score;
                        n3.soundId1 = Se1;
                        n3.Camera = GameObject.Find("Main Camera");
                        n3.criticaltime = criticaltime;

                        n3.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n3.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        n3.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        n3.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        n3.collider = tn1.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(n3);
                        n3.T = L;

                        iTween.MoveTo(tn1,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note1List.Add(tn1);
                    }


                    // Lane 2 tap: start x -0.25, target x -3.1, Effect4 to Effect6, shine[2],
                    // notevarue 2, zone ML and queue note2List.
                    if(t2 == 1){



                        var tn2 = Instantiate(TapNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n4 = tn2.GetComponent<Note>();
                        tn2.transform.SetAsLastSibling();
                        n4.shine = shine[2];
                        n4.da = this.da;
                        n4.noseor = nose;
                        n4.skillnumber = skillnumber;
                        n4.manager = gameObject.GetComponent<Manager>();
                        n4.notevarue = 2;
                        n4.Score = Score;
                        n4.soundId1 = Se1;
                        n4.criticaltime = criticaltime;

                        n4.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n4.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        n4.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        n4.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        n4.collider = tn2.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(n4);
                        n4.T = ML;

                        iTween.MoveTo(tn2,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note2List.Add(tn2);

                    }
                    // Lane 2 shake, which shares note2List with the lane 2 taps and also receives
                    // the Main Camera.
                    if(t2 == 2){
                        var tn2 = Instantiate(ShakeNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n4 = tn2.GetComponent<Note>();
                        n4.da = this.da;
                        n4.skillnumber = skillnumber;
                        tn2.transform.SetAsLastSibling();
                        n4.shine = shine[2];
                        n4.noseor = nose;
                        n4.soundId1 = Se1;
                        n4.manager = gameObject.GetComponent<Manager>();
                        n4.Camera = GameObject.Find("Main Camera");
                        n4.notevarue = 2;
                        n4.Score = Score;
                        n4.criticaltime = criticaltime;

                        n4.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n4.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        n4.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        n4.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        n4.collider = tn2.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(n4);
                        n4.T = ML;
                        iTween.MoveTo(tn2,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note2List.Add(tn2);
                    }


                    // Lane 3 tap: start x 0.25, target x 3.1, Effect7 to Effect9, shine[1],
                    // notevarue 3, zone MR and queue note3List.
                    if(t3 == 1){
                        var tn3 = Instantiate(TapNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n5 = tn3.GetComponent<Note>();
                        n5.da = this.da;
                        n5.skillnumber = skillnumber;
                        tn3.transform.SetAsLastSibling();
                        n5.shine = shine[1];
                        n5.noseor = nose;
                        n5.soundId1 = Se1;
                        n5.manager = gameObject.GetComponent<Manager>();

                        n5.criticaltime = criticaltime;
                        n5.notevarue = 3;
                        n5.Score = Score;

                        n5.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n5.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        n5.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        n5.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        n5.collider = tn3.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(n5);
                        n5.T = MR;

                        iTween.MoveTo(tn3,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note3List.Add(tn3);

                    }
                    // Lane 3 shake, queued in note3List alongside the lane 3 taps.
                    if(t3 == 2){
                        var tn3 = Instantiate(ShakeNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n5 = tn3.GetComponent<Note>();
                        n5.da = this.da;
                        n5.noseor = nose;
                        n5.skillnumber = skillnumber;
                        tn3.transform.SetAsLastSibling();
                        n5.shine = shine[1];
                        n5.soundId1 = Se1;
                        n5.manager = gameObject.GetComponent<Manager>();
                        n5.Camera = GameObject.Find("Main Camera");
                        n5.criticaltime = criticaltime;
                        n5.notevarue = 3;
                        n5.Score = Score;

                        n5.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n5.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        n5.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        n5.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        n5.collider = tn3.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(n5);
                        n5.T = MR;
                        iTween.MoveTo(tn3,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note3List.Add(tn3);
                    }


                    // Lane 4 tap: start x 0.75, target x 9.6, Effect10 to Effect12, shine[0],
                    // notevarue 4, zone R and queue note4List.
                    if(t4 == 1){
                        var tn4 = Instantiate(TapNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n6 = tn4.GetComponent<Note>();
                        n6.da = this.da;
                        n6.noseor = nose;
                        n6.skillnumber = skillnumber;
                        n6.manager = gameObject.GetComponent<Manager>();
                        tn4.transform.SetAsLastSibling();
                        n6.shine = shine[0];
                        n6.soundId1 = Se1;
                        n6.notevarue = 4;
                        n6.Score = Score;
                        n6.criticaltime = criticaltime;

                        n6.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n6.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        n6.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        n6.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        n6.collider = tn4.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(n6);
                        n6.T = R;
                        iTween.MoveTo(tn4,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note4List.Add(tn4);

                    }
                    // Lane 4 shake, queued in note4List alongside the lane 4 taps.
                    if(t4 == 2){
                        var tn4 = Instantiate(ShakeNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n6 = tn4.GetComponent<Note>();
                        n6.shine = shine[0];
                        n6.noseor = nose;
                        n6.da = this.da;
                        n6.skillnumber = skillnumber;
                        n6.manager = gameObject.GetComponent<Manager>();
                        n6.Camera = GameObject.Find("Main Camera");
                        tn4.transform.SetAsLastSibling();
                        n6.notevarue = 4;
                        n6.soundId1 = Se1;
                        n6.Score = Score;
                        n6.criticaltime = criticaltime;

                        n6.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n6.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        n6.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        n6.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        n6.collider = tn4.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(n6);
                        n6.T = R;
                        iTween.MoveTo(tn4,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note4List.Add(tn4);

                    }





                    // Slides use the SlideNote prefab, the sa audio source and Se2, and have their
                    // own per-lane queue apart from taps. A row can therefore hold a tap and a
                    // slide in the same lane, and each is activated from its own list.
                    if(s1 == 1){
                        var s11 = Instantiate(SlideNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n31 = s11.GetComponent<Note>();
                        n31.shine = shine[3];
                        n31.noseor = nose;
                        n31.skillnumber = skillnumber;
                        n31.sa = this.sa;
                        n31.manager = gameObject.GetComponent<Manager>();
                        s11.transform.SetAsLastSibling();
                        n31.notevarue = 1;
                        n31.soundId1 = Se2;
                        n31.criticaltime = criticaltime;
                        n31.Score = Score;

                        n31.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n31.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        n31.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        n31.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        n31.collider = s11.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(n31);
                        n31.T = L;
                        iTween.MoveTo(s11,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide1List.Add(s11);
                    }
                    // Lane 2 slide: start x -0.25, target x -3.1, zone ML and queue slide2List.
                    if(s2 == 1){
                        var s21 = Instantiate(SlideNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n41 = s21.GetComponent<Note>();
                        n41.shine = shine[2];
                        n41.noseor = nose;
                        n41.skillnumber = skillnumber;
                        n41.sa = this.sa;
                        n41.manager = gameObject.GetComponent<Manager>();
                        s21.transform.SetAsLastSibling();
                        n41.notevarue = 2;
                        n41.soundId1 = Se2;
                        n41.Score = Score;
                        n41.criticaltime = criticaltime;
                        n41.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n41.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        n41.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        n41.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        n41.collider = s21.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(n41);
                        n41.T = ML;
                        iTween.MoveTo(s21,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide2List.Add(s21);
                    }
                    // Lane 3 slide: start x 0.25, target x 3.1, zone MR and queue slide3List.
                    if(s3 == 1){
                        var s31 = Instantiate(SlideNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n51 = s31.GetComponent<Note>();
                        n51.shine = shine[1];
                        n51.noseor = nose;
                        n51.skillnumber = skillnumber;
                        n51.sa = this.sa;
                        n51.manager = gameObject.GetComponent<Manager>();
                        s31.transform.SetAsLastSibling();
                        n51.notevarue = 3;
                        n51.soundId1 = Se2;
                        n51.Score = Score;
                        n51.criticaltime = criticaltime;

                        n51.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n51.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        n51.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        n51.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        n51.collider = s31.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(n51);
                        n51.T = MR;
                        iTween.MoveTo(s31,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide3List.Add(s31);
                    }
                    // Lane 4 slide: start x 0.75, target x 9.6, zone R and queue slide4List.
                    if(s4 == 1){
                        var s41 = Instantiate(SlideNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n61 = s41.GetComponent<Note>();
                        n61.shine = shine[0];
                        n61.noseor = nose;
                        n61.skillnumber = skillnumber;
                        n61.sa = this.sa;
                        n61.manager = gameObject.GetComponent<Manager>();
                        s41.transform.SetAsLastSibling();
                        n61.notevarue = 4;
                        n61.soundId1 = Se2;
                        n61.Score = Score;
                        n61.criticaltime = criticaltime;
                        n61.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n61.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        n61.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        n61.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        n61.collider = s41.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(n61);
                        n61.T = R;
                        iTween.MoveTo(s41,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide4List.Add(s41);
                    }

                    // Hold start, built from the LongNote prefab. It is pushed onto Long1List,
                    // which NoteIns activates from, and onto Longfin1List, which holds starts
                    // still waiting for their end.
                    if(L1 == 1){
                        var l11 = Instantiate(LongNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l21 = l11.GetComponent<Note>();
                        l21.da = this.da;
                        l21.noseor = nose;
                        l21.skillnumber = skillnumber;
                        l21.manager = gameObject.GetComponent<Manager>();
                        l21.shine = shine[3];
                        l11.transform.SetAsLastSibling();
                        l21.notevarue = 1;
                        l21.soundId1 = Se1;
                        l21.criticaltime = criticaltime;
                        l21.Score = Score;

                        l21.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l21.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        l21.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        l21.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        l21.collider = l11.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(l21);
                        l21.T = L;
                        iTween.MoveTo(l11,iTween.Hash("x", -9.6f, "y",  -12, "time",criticaltime, "easetype", iTween.EaseType.linear));
                        Long1List.Add(l11);
                        Longfin1List.Add(l11);

                    }
                    // Hold end, paired with the oldest open start in the lane (Longfin1List[0]) on
                    // a first-in, first-out basis. The end gets LongStart, check and the start's
                    // collider as Fincol; the start gets LongFin and the end's collider as its
                    // Fincol. A chart must open a hold before closing it in the same lane, or
                    // Longfin1List[0] is read from an empty list.
                    if(L1 == 2){
                        var l21 = Instantiate(LongNoteFin,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l31 = l21.GetComponent<Note>();
                        l31.shine = shine[3];
                        l31.noseor = nose;
                        l31.da = this.da;
                        l31.skillnumber = skillnumber;
                        l31.soundId1 = Se1;
                        l21.transform.SetAsLastSibling();
                        l31.manager = gameObject.GetComponent<Manager>();
                        l31.notevarue = 1;
                        l31.criticaltime = criticaltime;
                        l31.Score = Score;

                        l31.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l31.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        l31.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        l31.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        l31.collider = l21.gameObject.GetComponent<BoxCollider2D>();
                        l31.LongStart = Longfin1List[0].gameObject;
                        l31.check = Longfin1List[0].GetComponent<Note>();
                        Longfin1List[0].GetComponent<Note>().LongFin = l21.gameObject;
                        l31.collider = l21.gameObject.GetComponent<BoxCollider2D>();
                        l31.Fincol = Longfin1List[0].gameObject.GetComponent<BoxCollider2D>();
                        Longfin1List[0].GetComponent<Note>().Fincol = l21.gameObject.GetComponent<BoxCollider2D>();
                        l31.T = L;
                        iTween.MoveTo(l21,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long1List.Add(l21);
                        // The start is removed only after all the links above are made, so
                        // Longfin1List[0] refers to the same start throughout the block. A second
                        // start opened before this end would be paired with the next end instead.
                        Longfin1List.RemoveAt(0);

                    }

                    // Lane 2 hold start, pushed onto Long2List and onto the open list
                    // Longfin2List.
                    if(L2 == 1){
                        var l12 = Instantiate(LongNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l22 = l12.GetComponent<Note>();
                        l22.shine = shine[2];
                        l22.noseor = nose;
                        l22.da = this.da;
                        l22.skillnumber = skillnumber;
                        l22.soundId1 = Se1;
                        l12.transform.SetAsLastSibling();
                        l22.manager = gameObject.GetComponent<Manager>();
                        l22.notevarue = 2;
                        l22.Score = Score;
                        l22.criticaltime = criticaltime;

                        l22.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l22.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        l22.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        l22.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        l22.collider = l12.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(l22);
                        l22.T = ML;
                        iTween.MoveTo(l12,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long2List.Add(l12);
                        Longfin2List.Add(l12);
                    }
                    // Lane 2 hold end, paired first-in, first-out with Longfin2List[0]. Here the
                    // end's Fincol is set through a fresh GetComponent on the end object, which
                    // returns the same Note as l32.
                    if(L2 == 2){
                        var l22 = Instantiate(LongNoteFin,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l32 = l22.GetComponent<Note>();
                        l32.shine = shine[2];
                        l32.noseor = nose;
                        l32.da = this.da;
                        l32.skillnumber = skillnumber;
                        l32.soundId1 = Se1;
                        l32.manager = gameObject.GetComponent<Manager>();
                        l22.transform.SetAsLastSibling();
                        l32.notevarue = 2;
                        l32.Score = Score;
                        l32.criticaltime = criticaltime;

                        l32.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l32.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        l32.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        l32.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        l32.collider = l22.gameObject.GetComponent<BoxCollider2D>();


                        l32.LongStart = Longfin2List[0].gameObject;
                        l32.check = Longfin2List[0].GetComponent<Note>();
                        l32.T = ML;


                        Longfin2List[0].GetComponent<Note>().LongFin = l22.gameObject;
                        l22.GetComponent<Note>().Fincol = Longfin2List[0].gameObject.GetComponent<BoxCollider2D>();

                        Longfin2List[0].GetComponent<Note>().Fincol = l22.gameObject.GetComponent<BoxCollider2D>();
                        iTween.MoveTo(l22,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long2List.Add(l22);
                        // Closes the lane 2 hold by removing its start from the open list.
                        Longfin2List.RemoveAt(0);

                    }
                    // Lane 3 hold start, pushed onto Long3List and onto the open list
                    // Longfin3List.
                    if(L3 == 1){
                        var l13 = Instantiate(LongNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l23 = l13.GetComponent<Note>();
                        l23.soundId1 = Se1;
                        l23.noseor = nose;
                        l23.skillnumber = skillnumber;
                        l23.da = this.da;
                        l23.manager = gameObject.GetComponent<Manager>();
                        l23.shine = shine[1];
                        l13.transform.SetAsLastSibling();
                        l23.notevarue = 3;
                        l23.Score = Score;
                        l23.criticaltime = criticaltime;

                        l23.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l23.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        l23.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        l23.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        l23.collider = l13.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(l23);
                        l23.T = MR;
                        iTween.MoveTo(l13,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long3List.Add(l13);
                        Longfin3List.Add(l13);
                    }
                    // Lane 3 hold end, built with the same two-way links in a different order. The
                    // start's Fincol is set first and LongFin last, so every access reads
                    // Longfin3List[0] before the RemoveAt at the end of the block.
                    if(L3 == 2){

                        var l23 = Instantiate(LongNoteFin,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l33 = l23.GetComponent<Note>();
                        l33.noseor = nose;
                        l33.skillnumber = skillnumber;
                        l33.soundId1 = Se1;
                        l33.da = this.da;
                        l33.shine = shine[1];
                        l23.transform.SetAsLastSibling();
                        l33.manager = gameObject.GetComponent<Manager>();
                        l33.notevarue = 3;
                        l33.Score = Score;
                        l33.criticaltime = criticaltime;
                        l33.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l33.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        l33.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        l33.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();

                        Longfin3List[0].GetComponent<Note>().Fincol = l23.gameObject.GetComponent<BoxCollider2D>();
                        l33.check = Longfin3List[0].GetComponent<Note>();
                        l33.collider = l23.gameObject.GetComponent<BoxCollider2D>();
                        l33.Fincol = Longfin3List[0].gameObject.GetComponent<BoxCollider2D>();
                        l33.T = MR;
                        l33.LongStart = Longfin3List[0].gameObject;

                        Longfin3List[0].GetComponent<Note>().LongFin = l23.gameObject;
                        iTween.MoveTo(l23,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long3List.Add(l23);
                        Longfin3List.RemoveAt(0);

                    }
                    // Lane 4 hold start, pushed onto Long4List and onto Longfin4List.
                    if(L4 == 1){
                        var l14 = Instantiate(LongNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l24 = l14.GetComponent<Note>();
                        l14.transform.SetAsLastSibling();
                        l24.noseor = nose;
                        l24.soundId1 = Se1;
                        l24.skillnumber = skillnumber;
                        l24.da = this.da;
                        l24.shine = shine[0];
                        l24.manager = gameObject.GetComponent<Manager>();
                        l24.notevarue = 4;
                        l24.Score = Score;
                        l24.criticaltime = criticaltime;

                        l24.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l24.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        l24.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        l24.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        l24.collider = l14.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(l24);
                        l24.T = R;
                        iTween.MoveTo(l14,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long4List.Add(l14);
                        Longfin4List.Add(l14);
                    }
                    // Lane 4 hold end. It links to Longfin4List[0] both ways, then removes that
                    // start so a later hold in lane 4 pairs with its own start.
                    if(L4 == 2){

                        var l24 = Instantiate(LongNoteFin,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l34 = l24.GetComponent<Note>();
                        l34.soundId1 = Se1;
                        l34.da = this.da;
                        l34.noseor = nose;
                        l34.skillnumber = skillnumber;
                        l24.transform.SetAsLastSibling();
                        l34.shine = shine[0];
                        l34.manager = gameObject.GetComponent<Manager>();
                        l34.notevarue = 4;
                        l34.Score = Score;
                        l34.criticaltime = criticaltime;

                        l34.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l34.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        l34.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        l34.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        l34.collider = l24.gameObject.GetComponent<BoxCollider2D>();
                        l34.Fincol = Longfin4List[0].gameObject.GetComponent<BoxCollider2D>();
                        l34.check = Longfin4List[0].GetComponent<Note>();
                        l34.LongStart = Longfin4List[0].gameObject;
                        l34.T = R;

                        Longfin4List[0].GetComponent<Note>().LongFin = l24.gameObject;
                        Longfin4List[0].GetComponent<Note>().Fincol = l24.gameObject.GetComponent<BoxCollider2D>();


                        iTween.MoveTo(l24,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long4List.Add(l24);
                        Longfin4List.RemoveAt(0);
                    }












                    // Moves to the next row. The loop condition is tested after the whole body has
                    // run, so the row whose Tap1 is 810 is still fully processed before the loop
                    // stops.
                    p++;


                }
            }
            // Hard branch. The set-up is identical to the easy branch, but every row value comes
            // from Charts2, which Awake loaded for difficulty 1.
            if (difficult == 1){
                // Clears the 810 values left by Awake's hard-chart counting loops, so that the
                // Next and build loops below can run.
                t1 = 0;
                t2 = 0;
                t3 = 0;
                t4 = 0;
                s1 = 0;
                s2 = 0;
                s3 = 0;
                s4 = 0;
                L1 = 0;
                L2 = 0;
                L3 = 0;
                L4 = 0;
                LF1 = 0;
                LF2 = 0;
                LF3 = 0;
                LF4 = 0;


                // Same skin-based prefab choice as for easy charts.
                TapNote = Resources.Load("Note/" + PlayerPrefs.GetInt(skinkey,0), typeof(GameObject)) as GameObject;
                SlideNote = Resources.Load("Slide/" + PlayerPrefs.GetInt(skinkey,0), typeof(GameObject)) as GameObject;
                ShakeNote = Resources.Load("Shake/" + PlayerPrefs.GetInt(skinkey,0), typeof(GameObject)) as GameObject;
                LongNote = Resources.Load("Hold/" + PlayerPrefs.GetInt(skinkey,0) + "0", typeof(GameObject)) as GameObject;
                LongNoteFin = Resources.Load("Hold/" + PlayerPrefs.GetInt(skinkey,0) + "1", typeof(GameObject)) as GameObject;




                // Music delay of 3 s plus the saved offset plus the hard chart's own first-row
                // Offset.
                Invoke("MusicStart", 3.0f + PlayerPrefs.GetFloat(offsetKey,0.0f) + Charts2.sheets[sheetnumber].list[0].Offset);
                gamenow = true;
                // Same height cap at 1024 as for easy charts; for example, 1080x2160 becomes
                // 512x1024.
                float scale = 1024.0f / Screen.height;
                if (scale > 1.0f) scale = 1.0f;
                var width  = (int)(Screen.width * scale);
                var height = (int)(Screen.height * scale);
                Screen.SetResolution(width,height,true,15);
                i = 0;

                // One music player is added per play session.
                audioSource = gameObject.AddComponent<AudioSource>();
                audioSource.clip = Resources.Load("Sound/" + Charts2.sheets[sheetnumber].list[0].Name) as AudioClip;

                // One BPM for the whole hard chart. At 180 BPM one beat is about 0.333 s.
                BPM = Charts2.sheets[sheetnumber].list[0].BPM;
                ippaku = 60f/BPM;
                // The first spawn time is 0; the Next codes below add the following gaps.
                nexttimelist.Add(0);
                int o = 0;
                // Same Next code table as the easy branch; code 4 adds exactly one beat. At 120
                // BPM, codes 16, 16, 8 give running times 0.125, 0.25 and 0.5 s.
                while(next != 810){
                    next = Charts2.sheets[sheetnumber].list[o].Next;

                    if(next == 1){
                        nexttime += ippaku * 4f;
                        nexttimelist.Add(nexttime);

                    }
                    if(next == 2){

                        nexttime += ippaku * 2f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 4){

                        nexttime += ippaku ;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 6){

                        nexttime += ippaku / 1.5f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 8){

                        nexttime += ippaku / 2f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 816){

                        nexttime += ippaku / 2f + ippaku / 4f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 12){

                        nexttime += ippaku / 3f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 16){

                        nexttime += ippaku / 4f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 24){

                        nexttime += ippaku / 6f;
                        nexttimelist.Add(nexttime);
                    }
                    if(next == 32){

                        nexttime += ippaku / 8f;
                        nexttimelist.Add(nexttime);
                    }
                    o++;
                }
                int p = 0;




                // Builds all hard-chart notes up front, with the same lane wiring and queues as
                // the easy branch.
                while(t1 != 810){
                    t1 = Charts2.sheets[sheetnumber].list[p].Tap1;
                    t2 = Charts2.sheets[sheetnumber].list[p].Tap2;
                    t3 = Charts2.sheets[sheetnumber].list[p].Tap3;
                    t4 = Charts2.sheets[sheetnumber].list[p].Tap4;
                    s1 = Charts2.sheets[sheetnumber].list[p].Slide1;
                    s2 = Charts2.sheets[sheetnumber].list[p].Slide2;
                    s3 = Charts2.sheets[sheetnumber].list[p].Slide3;
                    s4 = Charts2.sheets[sheetnumber].list[p].Slide4;
                    L1 = Charts2.sheets[sheetnumber].list[p].Long1;
                    L2 = Charts2.sheets[sheetnumber].list[p].Long2;
                    L3 = Charts2.sheets[sheetnumber].list[p].Long3;
                    L4 = Charts2.sheets[sheetnumber].list[p].Long4;

                    //ノーツ配置に必要な変数は１曲目　[3],という感じに取得することができます。




                    //縦１列のノーツ配置

                    if(t1 == 1){




                        // Lane 1 tap on the hard chart, with spawn x -0.75, target (-9.6, -12) and
                        // zone L.
                        var tn1 = Instantiate(TapNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        tn1.transform.SetAsLastSibling();
                        var n3 = tn1.GetComponent<Note>();
                        n3.manager =gameObject.GetComponent<Manager>();
                        n3.shine = shine[3];
                        n3.da = this.da;
                        n3.noseor = nose;
                        n3.skillnumber = skillnumber;
                        n3.notevarue = 1;
                        n3.Score = Score;
                        n3.criticaltime = criticaltime;

                        n3.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n3.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        n3.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        n3.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        n3.collider = tn1.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(n3);
                        n3.soundId1 = Se1;

                        iTween.MoveTo(tn1,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note1List.Add(tn1);
                        n3.T = L;

                    }
                    // Lane 1 shake on the hard chart, sharing note1List with the taps.
                    if(t1 == 2){
                        var tn1 = Instantiate(ShakeNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        tn1.transform.SetAsLastSibling();
                        var n3 = tn1.GetComponent<Note>();
                        n3.manager = gameObject.GetComponent<Manager>();
                        n3.notevarue = 1;
                        n3.skillnumber = skillnumber;
                        n3.noseor = nose;
                        n3.da = this.da;
                        n3.shine = shine[3];
                        n3.Score = Score;
                        n3.soundId1 = Se1;
                        n3.Camera = GameObject.Find("Main Camera");
                        n3.criticaltime = criticaltime;

                        n3.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n3.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        n3.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        n3.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        n3.collider = tn1.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(n3);
                        n3.T = L;
                        iTween.MoveTo(tn1,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note1List.Add(tn1);
                    }


                    // Lane 2 tap on the hard chart, in zone ML.
                    if(t2 == 1){



                        var tn2 = Instantiate(TapNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n4 = tn2.GetComponent<Note>();
                        tn2.transform.SetAsLastSibling();
                        n4.skillnumber = skillnumber;
                        n4.shine = shine[2];
                        n4.noseor = nose;
                        n4.da = this.da;
                        n4.manager = gameObject.GetComponent<Manager>();
                        n4.notevarue = 2;
                        n4.Score = Score;
                        n4.soundId1 = Se1;
                        n4.criticaltime = criticaltime;

                        n4.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n4.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        n4.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        n4.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        n4.collider = tn2.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(n4);
                        n4.T = ML;
                        iTween.MoveTo(tn2,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note2List.Add(tn2);

                    }
                    // Lane 2 shake on the hard chart.
                    if(t2 == 2){
                        var tn2 = Instantiate(ShakeNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n4 = tn2.GetComponent<Note>();
                        tn2.transform.SetAsLastSibling();
                        n4.skillnumber = skillnumber;
                        n4.noseor = nose;
                        n4.shine = shine[2];
                        n4.da = this.da;
                        n4.soundId1 = Se1;
                        n4.manager = gameObject.GetComponent<Manager>();
                        n4.Camera = GameObject.Find("Main Camera");
                        n4.notevarue = 2;
                        n4.Score = Score;
                        n4.criticaltime = criticaltime;

                        n4.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n4.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        n4.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        n4.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        n4.collider = tn2.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(n4);
                        n4.T = ML;
                        iTween.MoveTo(tn2,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note2List.Add(tn2);
                    }


                    // Lane 3 tap on the hard chart, in zone MR.
                    if(t3 == 1){
                        var tn3 = Instantiate(TapNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n5 = tn3.GetComponent<Note>();
                        tn3.transform.SetAsLastSibling();
                        n5.noseor = nose;
                        n5.da = this.da;
                        n5.skillnumber = skillnumber;
                        n5.shine = shine[1];
                        n5.soundId1 = Se1;
                        n5.manager = gameObject.GetComponent<Manager>();

                        n5.criticaltime = criticaltime;
                        n5.notevarue = 3;
                        n5.Score = Score;

                        n5.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n5.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        n5.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        n5.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        n5.collider = tn3.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(n5);
                        n5.T = MR;
                        iTween.MoveTo(tn3,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note3List.Add(tn3);

                    }
                    // Lane 3 shake on the hard chart.
                    if(t3 == 2){
                        var tn3 = Instantiate(ShakeNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n5 = tn3.GetComponent<Note>();
                        n5.noseor = nose;
                        tn3.transform.SetAsLastSibling();
                        n5.da = this.da;
                        n5.skillnumber = skillnumber;
                        n5.shine = shine[1];
                        n5.soundId1 = Se1;
                        n5.manager = gameObject.GetComponent<Manager>();
                        n5.Camera = GameObject.Find("Main Camera");
                        n5.criticaltime = criticaltime;
                        n5.notevarue = 3;
                        n5.Score = Score;

                        n5.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n5.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        n5.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        n5.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        n5.collider = tn3.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(n5);
                        n5.T = MR;
                        iTween.MoveTo(tn3,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note3List.Add(tn3);
                    }


                    // Lane 4 tap on the hard chart, in zone R.
                    if(t4 == 1){
                        var tn4 = Instantiate(TapNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n6 = tn4.GetComponent<Note>();
                        n6.da = this.da;
                        n6.noseor = nose;
                        n6.skillnumber = skillnumber;
                        n6.manager = gameObject.GetComponent<Manager>();
                        tn4.transform.SetAsLastSibling();
                        n6.shine = shine[0];
                        n6.soundId1 = Se1;
                        n6.notevarue = 4;
                        n6.Score = Score;
                        n6.criticaltime = criticaltime;

                        n6.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n6.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        n6.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        n6.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        n6.collider = tn4.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(n6);
                        n6.T = R;
                        iTween.MoveTo(tn4,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note4List.Add(tn4);

                    }
                    // Lane 4 shake on the hard chart.
                    if(t4 == 2){
                        var tn4 = Instantiate(ShakeNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n6 = tn4.GetComponent<Note>();
                        n6.da = this.da;
                        n6.noseor = nose;
                        n6.skillnumber = skillnumber;
                        n6.shine = shine[0];
                        n6.manager = gameObject.GetComponent<Manager>();
                        n6.Camera = GameObject.Find("Main Camera");
                        tn4.transform.SetAsLastSibling();
                        n6.notevarue = 4;
                        n6.soundId1 = Se1;
                        n6.Score = Score;
                        n6.criticaltime = criticaltime;

                        n6.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n6.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        n6.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        n6.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        n6.collider = tn4.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(n6);
                        n6.T = R;
                        iTween.MoveTo(tn4,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        note4List.Add(tn4);

                    }





                    // Slides on the hard chart, each in its own lane queue with sa and Se2.
                    if(s1 == 1){
                        var s11 = Instantiate(SlideNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n31 = s11.GetComponent<Note>();
                        n31.sa = this.sa;
                        n31.noseor = nose;
                        n31.skillnumber = skillnumber;
                        n31.shine = shine[3];
                        n31.manager = gameObject.GetComponent<Manager>();
                        s11.transform.SetAsLastSibling();
                        n31.notevarue = 1;
                        n31.soundId1 = Se2;
                        n31.criticaltime = criticaltime;
                        n31.Score = Score;

                        n31.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n31.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        n31.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        n31.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        n31.collider = s11.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(n31);
                        n31.T = L;
                        iTween.MoveTo(s11,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide1List.Add(s11);
                    }
                    // Lane 2 slide on the hard chart.
                    if(s2 == 1){
                        var s21 = Instantiate(SlideNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n41 = s21.GetComponent<Note>();
                        n41.noseor = nose;
                        n41.sa = this.sa;
                        n41.skillnumber = skillnumber;
                        n41.shine = shine[2];
                        n41.manager = gameObject.GetComponent<Manager>();
                        s21.transform.SetAsLastSibling();
                        n41.notevarue = 2;
                        n41.soundId1 = Se2;
                        n41.Score = Score;
                        n41.criticaltime = criticaltime;
                        n41.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n41.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        n41.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        n41.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        n41.collider = s21.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(n41);
                        n41.T = ML;
                        iTween.MoveTo(s21,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide2List.Add(s21);
                    }
                    // Lane 3 slide on the hard chart.
                    if(s3 == 1){
                        var s31 = Instantiate(SlideNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n51 = s31.GetComponent<Note>();
                        n51.sa = this.sa;
                        n51.skillnumber = skillnumber;
                        n51.noseor = nose;
                        n51.shine = shine[1];
                        n51.manager = gameObject.GetComponent<Manager>();
                        s31.transform.SetAsLastSibling();
                        n51.notevarue = 3;
                        n51.soundId1 = Se2;
                        n51.Score = Score;
                        n51.criticaltime = criticaltime;

                        n51.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n51.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        n51.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        n51.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        n51.collider = s31.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(n51);
                        n51.T = MR;
                        iTween.MoveTo(s31,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide3List.Add(s31);
                    }
                    // Lane 4 slide on the hard chart.
                    if(s4 == 1){
                        var s41 = Instantiate(SlideNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var n61 = s41.GetComponent<Note>();
                        n61.sa = this.sa;
                        n61.noseor = nose;
                        n61.skillnumber = skillnumber;
                        n61.shine = shine[0];
                        n61.manager = gameObject.GetComponent<Manager>();
                        s41.transform.SetAsLastSibling();
                        n61.notevarue = 4;
                        n61.soundId1 = Se2;
                        n61.Score = Score;
                        n61.criticaltime = criticaltime;

                        n61.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        n61.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        n61.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        n61.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        n61.collider = s41.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(n61);
                        n61.T = R;
                        iTween.MoveTo(s41,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        slide4List.Add(s41);
                    }

                    // Lane 1 hold start on the hard chart, opened in Longfin1List.
                    if(L1 == 1){
                        var l11 = Instantiate(LongNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l21 = l11.GetComponent<Note>();
                        l21.manager = gameObject.GetComponent<Manager>();
                        l21.shine = shine[3];
                        l21.da = this.da;
                        l21.noseor = nose;
                        l21.skillnumber = skillnumber;
                        l11.transform.SetAsLastSibling();
                        l21.notevarue = 1;
                        l21.soundId1 = Se1;
                        l21.criticaltime = criticaltime;
                        l21.Score = Score;

                        l21.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l21.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        l21.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        l21.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        l21.collider = l11.gameObject.GetComponent<BoxCollider2D>();
                        L.AllList.Add(l21);
                        l21.T = L;
                        iTween.MoveTo(l11,iTween.Hash("x", -9.6f, "y",  -12, "time",criticaltime, "easetype", iTween.EaseType.linear));
                        Long1List.Add(l11);
                        Longfin1List.Add(l11);

                    }
                    // Lane 1 hold end on the hard chart, paired with the oldest open lane 1 start
                    // and then closing it.
                    if(L1 == 2){
                        var l21 = Instantiate(LongNoteFin,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l31 = l21.GetComponent<Note>();
                        l31.shine = shine[3];
                        l31.da = this.da;
                        l31.soundId1 = Se1;
                        l31.noseor = nose;
                        l31.skillnumber = skillnumber;
                        l21.transform.SetAsLastSibling();
                        l31.manager = gameObject.GetComponent<Manager>();
                        l31.notevarue = 1;
                        l31.criticaltime = criticaltime;
                        l31.Score = Score;

                        l31.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l31.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                        l31.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                        l31.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                        l31.collider = l21.gameObject.GetComponent<BoxCollider2D>();
                        l31.LongStart = Longfin1List[0].gameObject;
                        l31.check = Longfin1List[0].GetComponent<Note>();
                        Longfin1List[0].GetComponent<Note>().LongFin = l21.gameObject;
                        l31.collider = l21.gameObject.GetComponent<BoxCollider2D>();
                        l31.Fincol = Longfin1List[0].gameObject.GetComponent<BoxCollider2D>();
                        Longfin1List[0].GetComponent<Note>().Fincol = l21.gameObject.GetComponent<BoxCollider2D>();
                        l31.T = L;
                        iTween.MoveTo(l21,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long1List.Add(l21);
                        Longfin1List.RemoveAt(0);

                    }

                    // Lane 2 hold start on the hard chart.
                    if(L2 == 1){
                        var l12 = Instantiate(LongNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l22 = l12.GetComponent<Note>();
                        l22.shine = shine[2];
                        l22.skillnumber = skillnumber;
                        l22.soundId1 = Se1;
                        l22.noseor = nose;
                        l22.da = this.da;
                        l12.transform.SetAsLastSibling();
                        l22.manager = gameObject.GetComponent<Manager>();
                        l22.notevarue = 2;
                        l22.Score = Score;
                        l22.criticaltime = criticaltime;

                        l22.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l22.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        l22.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        l22.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        l22.collider = l12.gameObject.GetComponent<BoxCollider2D>();
                        ML.AllList.Add(l22);
                        l22.T = ML;
                        iTween.MoveTo(l12,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long2List.Add(l12);
                        Longfin2List.Add(l12);
                    }
                    // Lane 2 hold end on the hard chart, paired first-in, first-out with
                    // Longfin2List[0].
                    if(L2 == 2){
                        var l22 = Instantiate(LongNoteFin,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l32 = l22.GetComponent<Note>();
                        l32.shine = shine[2];
                        l32.skillnumber = skillnumber;
                        l32.da = this.da;
                        l32.noseor = nose;
                        l32.soundId1 = Se1;
                        l32.manager = gameObject.GetComponent<Manager>();
                        l22.transform.SetAsLastSibling();
                        l32.notevarue = 2;
                        l32.Score = Score;
                        l32.criticaltime = criticaltime;

                        l32.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l32.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                        l32.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                        l32.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                        l32.collider = l22.gameObject.GetComponent<BoxCollider2D>();


                        l32.LongStart = Longfin2List[0].gameObject;
                        l32.check = Longfin2List[0].GetComponent<Note>();
                        l32.T = ML;
                        Longfin2List[0].GetComponent<Note>().LongFin = l22.gameObject;
                        l22.GetComponent<Note>().Fincol = Longfin2List[0].gameObject.GetComponent<BoxCollider2D>();

                        Longfin2List[0].GetComponent<Note>().Fincol = l22.gameObject.GetComponent<BoxCollider2D>();
                        iTween.MoveTo(l22,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long2List.Add(l22);
                        Longfin2List.RemoveAt(0);

                    }
                    // Lane 3 hold start on the hard chart.
                    if(L3 == 1){
                        var l13 = Instantiate(LongNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l23 = l13.GetComponent<Note>();
                        l23.soundId1 = Se1;
                        l23.noseor = nose;
                        l23.skillnumber = skillnumber;
                        l23.da = this.da;
                        l23.manager = gameObject.GetComponent<Manager>();
                        l23.shine = shine[1];
                        l13.transform.SetAsLastSibling();
                        l23.notevarue = 3;
                        l23.Score = Score;
                        l23.criticaltime = criticaltime;

                        l23.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l23.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        l23.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        l23.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        l23.collider = l13.gameObject.GetComponent<BoxCollider2D>();
                        MR.AllList.Add(l23);
                        l23.T = MR;
                        iTween.MoveTo(l13,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long3List.Add(l13);
                        Longfin3List.Add(l13);
                    }
                    // Lane 3 hold end on the hard chart.
                    if(L3 == 2){

                        var l23 = Instantiate(LongNoteFin,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l33 = l23.GetComponent<Note>();
                        l33.soundId1 = Se1;
                        l33.noseor = nose;
                        l33.skillnumber = skillnumber;
                        l33.da = this.da;
                        l33.shine = shine[1];
                        l23.transform.SetAsLastSibling();
                        l33.manager = gameObject.GetComponent<Manager>();
                        l33.notevarue = 3;
                        l33.Score = Score;
                        l33.criticaltime = criticaltime;
                        l33.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l33.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                        l33.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                        l33.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                        Longfin3List[0].GetComponent<Note>().Fincol = l23.gameObject.GetComponent<BoxCollider2D>();
                        l33.check = Longfin3List[0].GetComponent<Note>();
                        l33.collider = l23.gameObject.GetComponent<BoxCollider2D>();
                        l33.Fincol = Longfin3List[0].gameObject.GetComponent<BoxCollider2D>();
                        l33.T = MR;
                        l33.LongStart = Longfin3List[0].gameObject;

                        Longfin3List[0].GetComponent<Note>().LongFin = l23.gameObject;
                        iTween.MoveTo(l23,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long3List.Add(l23);
                        Longfin3List.RemoveAt(0);

                    }
                    // Lane 4 hold start on the hard chart.
                    if(L4 == 1){
                        var l14 = Instantiate(LongNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l24 = l14.GetComponent<Note>();
                        l24.da = this.da;
                        l14.transform.SetAsLastSibling();
                        l24.soundId1 = Se1;
                        l24.skillnumber = skillnumber;
                        l24.shine = shine[0];
                        l24.noseor = nose;
                        l24.manager = gameObject.GetComponent<Manager>();
                        l24.notevarue = 4;
                        l24.Score = Score;
                        l24.criticaltime = criticaltime;

                        l24.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l24.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        l24.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        l24.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        l24.collider = l14.gameObject.GetComponent<BoxCollider2D>();
                        R.AllList.Add(l24);
                        l24.T = R;
                        iTween.MoveTo(l14,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long4List.Add(l14);
                        Longfin4List.Add(l14);
                    }
                    // Lane 4 hold end on the hard chart.
                    if(L4 == 2){

                        var l24 = Instantiate(LongNoteFin,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                        var l34 = l24.GetComponent<Note>();
                        l34.da = this.da;
                        l34.soundId1 = Se1;
                        l34.noseor = nose;
                        l34.skillnumber = skillnumber;
                        l24.transform.SetAsLastSibling();
                        l34.shine = shine[0];
                        l34.manager = gameObject.GetComponent<Manager>();
                        l34.notevarue = 4;
                        l34.Score = Score;
                        l34.criticaltime = criticaltime;

                        l34.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                        l34.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                        l34.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                        l34.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                        l34.collider = l24.gameObject.GetComponent<BoxCollider2D>();
                        l34.Fincol = Longfin4List[0].gameObject.GetComponent<BoxCollider2D>();
                        l34.check = Longfin4List[0].GetComponent<Note>();
                        l34.LongStart = Longfin4List[0].gameObject;
                        l34.T = R;

                        Longfin4List[0].GetComponent<Note>().LongFin = l24.gameObject;
                        Longfin4List[0].GetComponent<Note>().Fincol = l24.gameObject.GetComponent<BoxCollider2D>();


                        iTween.MoveTo(l24,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                        Long4List.Add(l24);
                        Longfin4List.RemoveAt(0);
                    }












                    // Next hard-chart row; the 810 row is processed before the loop exits.
                    p++;


                }
            }
        }



    }


    /// <summary>
    /// Drives the clock and the spawning. In play, a row spawns once time reaches its spawn entry
    /// plus 3 s minus half of criticaltime. With criticaltime 1.5, row 0 spawns at 2.25 s, and a
    /// row due at 2.0 s spawns at 4.25 s. At most one row spawns per frame, because only the head
    /// entry is tested and removed.
    /// </summary>
    void Update () {

        //キー用の時間
        //　三秒後から始まるので３をたしています
        if (!Timingstage && gamenow){
            // Time.deltaTime makes the clock follow real frame time, so a long frame moves
            // spawning later by at most one frame.
            time += Time.deltaTime;
            //次のノーツがスポーンする時間になったらスポーン
            //　クリティカルタイムは移動時間なので
            //　スポーン時間はそれを引いた時間になります
            if (time >= nexttimelist[0] + 3f -criticaltime/2){

                // NoteIns reads the shared row cursor i, so rows spawn in list order and each one
                // lines up with the entry removed just below.
                NoteIns();

                // Removing the head makes the next row's time the new threshold. Play depends on
                // the 810 row, which clears gamenow, being reached before this list runs out.
                nexttimelist.RemoveAt(0);
            }

        }
        // While tutorial messages and titles are shown, the clock runs only so that the
        // coroutine's one-second waits can finish.
        if (Timingstage && gamenow)
        {
            time += Time.deltaTime;
        }
        // Tutorial chart playback uses the same spawn rule as play, with the tutorial's own
        // running flag in place of gamenow.
        if(Timingstage && tutorialgamenowor){
            time += Time.deltaTime;
            //次のノーツがスポーンする時間になったらスポーン
            //　クリティカルタイムは移動時間なので
            //　スポーン時間はそれを引いた時間になります
            if (time >= nexttimelist[0] + 3f -criticaltime/2){

                NoteIns();

                nexttimelist.RemoveAt(0);
            }
        }


    }
    /// <summary>
    /// Called 3 s after the end row. A full combo means every counted judgement was perfect or
    /// great: with Fullcount 300, 280 perfect and 20 great qualify, while a single good or miss
    /// does not.
    /// </summary>
    public void GameEnd(){
        // Stops the play clock so Update spawns nothing more.
        gamenow = false;
        back.SetActive(false);



        if(Fullcount == parfect + great){
            // Full-combo effect, followed by the clear call with the flag set to true.
            f.effect();
            combo.clear(sheetnumber,difficult,true);
            // Saves the full-combo mark under the sheet index, then the difficulty, then "full";
            // sheet 3 on hard gives the key "31full".
            PlayerPrefs.SetInt(sheetnumber.ToString() + difficult.ToString() + "full",1);
            // The full-combo path waits 4 s for the effect before GameEnd2, which adds the same 2
            // s lead-in to Result, so it takes 6 s in all against 2 s otherwise.
            Invoke("GameEnd2",4f);

        }else{
            // Without a full combo, the closing animation starts at once and the clear is recorded
            // with the flag set to false.
            move[0].reverce2();
            move[1].reverce();
            combo.clear(sheetnumber,difficult,false);
            Invoke("Result",2f);

        }


    }
    /// <summary>
    /// Second half of the full-combo ending: the same reverse animation and the 2 s wait before
    /// Result that the other path starts at once.
    /// </summary>
    public void GameEnd2(){
        move[0].reverce2();
        move[1].reverce();
        Invoke("Result",2f);
    }

    /// <summary>
    /// Last step of both endings: shows the result panel and calls removeact on both move pieces.
    /// </summary>
    public void Result(){
        result.SetActive(true);
        move[0].removeact();
        move[1].removeact();

    }
    //BGM再生
    void MusicStart () {
        // Called through Invoke at the delay set in Start or tapnotetutorial.
        audioSource.Play();
    }

    //ノーツ生成
    public void NoteIns () {
        // Reads row i of the active chart into the tap, slide and Long fields. The easy and hard
        // branches apply only outside the tutorial; the tutorial branch reads Charts3 whatever the
        // difficulty.
        if(difficult == 0 && !Timingstage)
        {
            tap1 = Charts.sheets[sheetnumber].list[i].Tap1;
            tap2 = Charts.sheets[sheetnumber].list[i].Tap2;
            tap3 = Charts.sheets[sheetnumber].list[i].Tap3;
            tap4 = Charts.sheets[sheetnumber].list[i].Tap4;
            slide1 = Charts.sheets[sheetnumber].list[i].Slide1;
            slide2 = Charts.sheets[sheetnumber].list[i].Slide2;
            slide3 = Charts.sheets[sheetnumber].list[i].Slide3;
            slide4 = Charts.sheets[sheetnumber].list[i].Slide4;
            Long1 = Charts.sheets[sheetnumber].list[i].Long1;
            Long2 = Charts.sheets[sheetnumber].list[i].Long2;
            Long3 = Charts.sheets[sheetnumber].list[i].Long3;
            Long4 = Charts.sheets[sheetnumber].list[i].Long4;
        }
        else if(difficult == 1 && !Timingstage)
        {
            // Hard-chart row read, parallel to the easy one above.
            tap1 = Charts2.sheets[sheetnumber].list[i].Tap1;
            tap2 = Charts2.sheets[sheetnumber].list[i].Tap2;
            tap3 = Charts2.sheets[sheetnumber].list[i].Tap3;
            tap4 = Charts2.sheets[sheetnumber].list[i].Tap4;
            slide1 = Charts2.sheets[sheetnumber].list[i].Slide1;
            slide2 = Charts2.sheets[sheetnumber].list[i].Slide2;
            slide3 = Charts2.sheets[sheetnumber].list[i].Slide3;
            slide4 = Charts2.sheets[sheetnumber].list[i].Slide4;
            Long1 = Charts2.sheets[sheetnumber].list[i].Long1;
            Long2 = Charts2.sheets[sheetnumber].list[i].Long2;
            Long3 = Charts2.sheets[sheetnumber].list[i].Long3;
            Long4 = Charts2.sheets[sheetnumber].list[i].Long4;
        }
        if(Timingstage)
        {
            // Tutorial-chart row read, using the sheetnumber set by the coroutine.
            tap1 = Charts3.sheets[sheetnumber].list[i].Tap1;
            tap2 = Charts3.sheets[sheetnumber].list[i].Tap2;
            tap3 = Charts3.sheets[sheetnumber].list[i].Tap3;
            tap4 = Charts3.sheets[sheetnumber].list[i].Tap4;
            slide1 = Charts3.sheets[sheetnumber].list[i].Slide1;
            slide2 = Charts3.sheets[sheetnumber].list[i].Slide2;
            slide3 = Charts3.sheets[sheetnumber].list[i].Slide3;
            slide4 = Charts3.sheets[sheetnumber].list[i].Slide4;
            Long1 = Charts3.sheets[sheetnumber].list[i].Long1;
            Long2 = Charts3.sheets[sheetnumber].list[i].Long2;
            Long3 = Charts3.sheets[sheetnumber].list[i].Long3;
            Long4 = Charts3.sheets[sheetnumber].list[i].Long4;
        }










        // The cursor is moved before any activation, so the next call reads the following row even
        // if an activation below fails.
        i++;

        // For lane 1, any value other than 0 and the 810 end marker activates and removes the head
        // of that lane's tap queue. Because Start queued objects in row order, the head is the
        // object built for this row, and taps and shakes are handled alike.
        if(tap1 != 0 && tap1 != 810){
            note1List[0].SetActive(true);
            note1List.RemoveAt(0);
        }
        // Lanes 2 to 4 pop their own tap queues in the same way.
        if(tap2 != 0 && tap1 != 810){
            note2List[0].SetActive(true);
            note2List.RemoveAt(0);
        }
        if(tap3 != 0 && tap1 != 810){
            note3List[0].SetActive(true);
            note3List.RemoveAt(0);
        }
        if(tap4 != 0 && tap1 != 810){
            note4List[0].SetActive(true);
            note4List.RemoveAt(0);
        }









        // Slides are activated only for value 1, matching what was built.
        if (slide1 == 1){
            slide1List[0].SetActive(true);
            slide1List.RemoveAt(0);
        }
        if (slide2 == 1){
            slide2List[0].SetActive(true);
            slide2List.RemoveAt(0);
        }
        if (slide3 == 1){
            slide3List[0].SetActive(true);
            slide3List.RemoveAt(0);
        }
        if (slide4 == 1){
            slide4List[0].SetActive(true);
            slide4List.RemoveAt(0);
        }

        // Hold starts and ends share one queue per lane in row order, so value 1 here and value 2
        // below each pop the head. In a lane with rows 1, 0, 2, the start is popped first and the
        // end two rows later.
        if (Long1 == 1){
            Long1List[0].SetActive(true);
            Long1List.RemoveAt(0);
        }
        if (Long2 == 1){
            Long2List[0].SetActive(true);
            Long2List.RemoveAt(0);
        }
        if (Long3 == 1){
            Long3List[0].SetActive(true);
            Long3List.RemoveAt(0);
        }
        if (Long4 == 1){
            Long4List[0].SetActive(true);
            Long4List.RemoveAt(0);
        }







        // Hold ends pop the same per-lane queue as the starts.
        if (Long1 == 2){
            Long1List[0].SetActive(true);
            Long1List.RemoveAt(0);
        }
        if (Long2 == 2){
            Long2List[0].SetActive(true);
            Long2List.RemoveAt(0);
        }
        if (Long3 == 2){
            Long3List[0].SetActive(true);
            Long3List.RemoveAt(0);
        }
        if (Long4 == 2){
            Long4List[0].SetActive(true);
            Long4List.RemoveAt(0);
        }
        // End row in play: stops spawning at once and calls GameEnd 3 s later.
        if (tap1 == 810 && !Timingstage)
        {
            Invoke("GameEnd",3f);
            gamenow = false;
        }
        // End row in the tutorial: stops the chart, advances the coroutine by one step and puts
        // every counter back to its starting value. The next tapnotetutorial call can then rebuild
        // from row 0; next and t1 must be 0, or its Next and build loops would not run.
        if(tap1 == 810 && Timingstage)
        {
            tutorialgamenowor = false;
            tutorialstep++;
            // Stops only the newest music player.
            audioSource.Stop();
            i = 0;
            nexttime = 0.0f;
            time = 0.0f;
            next = 0;
            t1 = 0;
            t2 = 0;
            t3 = 0;
            t4 = 0;
            s1 = 0;
            s2 = 0;
            s3 = 0;
            s4 = 0;
            L1 = 0;
            L2 = 0;
            L3 = 0;
            L4 = 0;
        }



    }

    //チュートリアル
    public void tutorial()
    {
        // Called from Start in tutorial mode; the whole tutorial then runs inside the coroutine.
        StartCoroutine("tutorialcol");
    }

    /// <summary>
    /// Scripts the whole tutorial as one sequence. Timed parts wait on time, which Update advances
    /// in tutorial mode only while gamenow is true; message parts wait for tutorialstep to reach
    /// the next value. After each wait, one more frame passes before the next step runs.
    /// </summary>
    private IEnumerator tutorialcol()
    {
        // Starts the clock so that the first one-second wait can finish.
        aa();

        // WaitUntil checks the condition once per frame, so the wait ends on the first frame where
        // time is at least 1 s.
        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        // FadeIn resets time to 0, so the wait after it lasts another full second; the title fades
        // in during the first half of that second.
        FadeIn();

        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        // FadeOut also resets time, giving one more second while the title fades out.
        FadeOut();

        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        // First message of the tutorial.
        bb();

        // While messages are shown, the clock is stopped and set to zero; the next FadeIn starts
        // it again.
        gamenow = false;

        time = 0.0f;

        // The first message steps advance only when tutorialstep is raised outside this class.
        yield return new WaitUntil (() => tutorialstep == 1);

        yield return null;
        cc();

        yield return new WaitUntil (() => tutorialstep == 2);
        yield return null;
        dd();

        yield return new WaitUntil (() => tutorialstep == 3);
        yield return null;

        // Hides the character before the second title call; the title text for it was set by dd.
        charaobj.SetActive(false);

        FadeIn();

        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        FadeOut();

        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        // Explanation of the note kinds begins here, after the second title.
        ee();

        // Stops the clock again for the message steps.
        gamenow = false;

        time = 0.0f;

        yield return new WaitUntil (() => tutorialstep == 4);
        yield return null;

        ff();

        yield return new WaitUntil (() => tutorialstep == 5);
        yield return null;
        gg();

        yield return new WaitUntil (() => tutorialstep == 6);
        yield return null;
        hh();

        yield return new WaitUntil (() => tutorialstep == 7);
        yield return null;
        ii();

        yield return new WaitUntil (() => tutorialstep == 8);
        yield return null;
        jj();

        yield return new WaitUntil (() => tutorialstep == 9);
        yield return null;
        kk();

        yield return new WaitUntil (() => tutorialstep == 10);
        yield return null;
        ll();

        yield return new WaitUntil (() => tutorialstep == 11);
        yield return null;
        mm();

        yield return new WaitUntil (() => tutorialstep == 12);
        yield return null;
        nn();

        yield return new WaitUntil (() => tutorialstep == 13);
        yield return null;

        // Practice charts: sheet 0 plays at step 13 and again at 15, sheet 1 at 17 and 19, and
        // sheet 2 at 21 and 23. The end row of each chart raises the step by one, and the message
        // shown after it (qq, oo, pp or rr) waits for the next raise.
        sheetnumber = 0;

        // The character is hidden while a practice chart plays.
        charaobj.SetActive(false);

        // Builds and starts the chart; play then runs through Update and NoteIns until the chart's
        // end row raises the step.
        tapnotetutorial();

        yield return new WaitUntil (() => tutorialstep == 14);
        yield return null;

        // Message shown after the first run of a sheet, before the same sheet is played again.
        qq();

        yield return new WaitUntil (() => tutorialstep == 15);
        yield return null;

        // Second run of sheet 0. tapnotetutorial rebuilds it from scratch, relying on the reset
        // that NoteIns made on the end row.
        sheetnumber = 0;

        charaobj.SetActive(false);

        tapnotetutorial();

        yield return new WaitUntil (() => tutorialstep == 16);
        yield return null;
        oo();

        yield return new WaitUntil (() => tutorialstep == 17);
        yield return null;

        // Moves on to practice sheet 1.
        sheetnumber = 1;

        charaobj.SetActive(false);

        tapnotetutorial();

        yield return new WaitUntil (() => tutorialstep == 18);
        yield return null;
        qq();

        yield return new WaitUntil (() => tutorialstep == 19);
        yield return null;

        // Second run of sheet 1.
        sheetnumber = 1;

        charaobj.SetActive(false);

        tapnotetutorial();

        yield return new WaitUntil (() => tutorialstep == 20);
        yield return null;
        pp();

        yield return new WaitUntil (() => tutorialstep == 21);
        yield return null;

        // Moves on to practice sheet 2.
        sheetnumber = 2;

        charaobj.SetActive(false);

        tapnotetutorial();

        yield return new WaitUntil (() => tutorialstep == 22);
        yield return null;
        qq();

        yield return new WaitUntil (() => tutorialstep == 23);
        yield return null;

        sheetnumber = 2;

        charaobj.SetActive(false);

        tapnotetutorial();

        yield return new WaitUntil (() => tutorialstep == 24);
        yield return null;

        // Message shown after the last practice chart.
        rr();

        yield return new WaitUntil (() => tutorialstep == 25);
        yield return null;
        ss();

        yield return new WaitUntil (() => tutorialstep == 26);
        yield return null;
        // Third title call; ss set its text beforehand.
        charaobj.SetActive(false);

        FadeIn();

        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        FadeOut();

        yield return new WaitUntil (() => time >= 1.0f);

        yield return null;

        // The explanation of judgements begins after the third title.
        tt();

        yield return new WaitUntil (() => tutorialstep == 27);
        yield return null;
        uu();

        yield return new WaitUntil (() => tutorialstep == 28);
        yield return null;
        vv();

        yield return new WaitUntil (() => tutorialstep == 29);
        yield return null;
        ww();

        yield return new WaitUntil (() => tutorialstep == 30);
        yield return null;
        xx();

        yield return new WaitUntil (() => tutorialstep == 31);
        yield return null;
        yy();


        yield return new WaitUntil (() => tutorialstep == 32);
        yield return null;
        // The remaining message steps each wait for one raise of tutorialstep.
        zz();

        yield return new WaitUntil (() => tutorialstep == 33);
        yield return null;
        aaa();

        yield return new WaitUntil (() => tutorialstep == 34);
        yield return null;
        bbb();

        yield return new WaitUntil (() => tutorialstep == 35);
        yield return null;
        ccc();

        yield return new WaitUntil (() => tutorialstep == 36);
        yield return null;
        ddd();

        yield return new WaitUntil (() => tutorialstep == 37);
        yield return null;

        // Step 37 ends the tutorial: eee saves the completion flag and hands over to the loader.
        charaobj.SetActive(false);
       eee();




        // This wait comes after eee has already run.
        yield return new WaitUntil (() => tutorialstep == 38);
        yield return null;
    }

    /// <summary>
    /// Starts the tutorial clock, so Update advances time in tutorial mode.
    /// </summary>
    public void aa(){
        gamenow = true;
    }

    //タイトルコール表示
    void FadeIn()
    {
        // Zeroing time here restarts the one-second wait that follows every FadeIn call.
        time = 0.0f;
        // Keeps the clock running through the fade and the wait after it.
        gamenow = true;
        title.SetActive(true);
        // iTween calls SetValue on this GameObject on each update, with alpha moving linearly from
        // 0 to 1 over 0.5 s.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.5f, "onupdate", "SetValue","easetype",iTween.EaseType.linear));
    }

    /// <summary>
    /// Fades the title back to transparent over 0.5 s and restarts the clock for the next wait. The
    /// title object stays active until bb, ee or tt hides it.
    /// </summary>
    void FadeOut()
    {
        time = 0.0f;
        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.5f, "onupdate", "SetValue","easetype",iTween.EaseType.linear));
    }

    /// <summary>
    /// Receives the iTween value. The image stays white and the text black, and only their alpha
    /// changes; 0.5 makes both half transparent.
    /// </summary>
    void SetValue(float alpha)
    {
        titleimg.color = new Color(1.0f, 1.0f, 1.0f, alpha);
        titletxt.color = new Color(0.0f, 0.0f, 0.0f, alpha);
    }

    /// <summary>
    /// First message step: hides the title, shows the message panel and the character, and loads a
    /// named sprite from Resources for the character image.
    /// </summary>
    public void bb(){

        title.SetActive(false);

        tutorialmessage.SetActive(true);

        charaobj.SetActive(true);
        // Character sprites are loaded by name from Resources on every message step that changes
        // them.
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        message.SetMessagePanel("東方鍵盤遊戯を\nダウンロードしてくれて\nありがとう。");


    }
    /// <summary>
    /// Message for step 1; it swaps the character sprite before showing the text.
    /// </summary>
    public void cc(){

        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        message.SetMessagePanel("私は博麗霊夢。\n巫女をしている普通の人よ。");
    }

    /// <summary>
    /// Message for step 2. It also sets the title text that the next FadeIn shows.
    /// </summary>
    public void dd(){
        tutorialmessage.SetActive(true);
        titletxt.text = "ノーツの種類";
        message.SetMessagePanel("これから\nゲームの遊び方を説明するわ。");
    }

    /// <summary>
    /// Runs after the second title. It hides the title again, brings back the panel and character,
    /// and zeroes time.
    /// </summary>
    public void ee(){
        title.SetActive(false);
        time = 0.0f;
        tutorialmessage.SetActive(true);
        charaobj.SetActive(true);
        message.SetMessagePanel("ノーツは4種類存在するわ。");
    }
    /// <summary>
    /// Step 4: shows the first sample note, notes[0].
    /// </summary>
    public void ff(){
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("1つ目はTapノーツ。\nこのノーツは黄色い線の上に来た瞬間にタップするだけ！");
    }

    /// <summary>
    /// Step 5: swaps the sample from notes[0] to notes[1].
    /// </summary>
    public void gg(){

        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(false);
        notes[1].SetActive(true);
        message.SetMessagePanel("2つ目はSlideノーツ。\nこのノーツはタップか\n同じレーンの中でのみスライドで取れるノーツよ。");
    }
    /// <summary>
    /// Step 6: a further message while notes[1] stays shown.
    /// </summary>
    public void hh(){

        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        message.SetMessagePanel("別のレーンのSlideノーツは\nスライドしても取れないので注意してね");
    }
    /// <summary>
    /// Step 7: swaps the sample from notes[1] to notes[2].
    /// </summary>
    public void ii(){

        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[1].SetActive(false);
        notes[2].SetActive(true);
        message.SetMessagePanel("3つ目はShakeノーツ。\nこのノーツはTapノーツと同じで\n黄色い線の上に来た瞬間タップするだけ！");
    }
    /// <summary>
    /// Step 8: a text-only message that keeps the current sprite and sample.
    /// </summary>
    public void jj(){

        tutorialmessage.SetActive(true);
        message.SetMessagePanel("Tapノーツと違うのは\nTap成功時に画面が揺れることよ。");
    }
    /// <summary>
    /// Step 9: swaps the sample from notes[2] to notes[3].
    /// </summary>
    public void kk(){
        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[2].SetActive(false);
        notes[3].SetActive(true);
        message.SetMessagePanel("4つ目はHoldノーツ。\n始点から終点まで長押しするノーツよ。");
    }
    /// <summary>
    /// Step 10: a text-only message for the same sample.
    /// </summary>
    public void ll(){
        tutorialmessage.SetActive(true);
        message.SetMessagePanel("このノーツは\n始点と終点に判定が存在しているから\n最後までしっかり離さないでね");
    }

    /// <summary>
    /// Step 11: hides the last sample before practice starts.
    /// </summary>
    public void mm(){
        tutorialmessage.SetActive(true);
        notes[3].SetActive(false);
        message.SetMessagePanel("実際にプレイしてみよう！");
    }

    /// <summary>
    /// Step 12: the last message before the first practice chart at step 13.
    /// </summary>
    public void nn(){
        tutorialmessage.SetActive(true);
        message.SetMessagePanel("まずは\nTapノーツとShakeノーツから！");
    }
    /// <summary>
    /// Step 16: brings the character back after the sheet 0 runs, before sheet 1.
    /// </summary>
    public void oo(){
        charaobj.SetActive(true);
        tutorialmessage.SetActive(true);
        message.SetMessagePanel("次はShakeノーツ！\nノーツをこすろう！");
    }
    /// <summary>
    /// Step 20: brings the character back after the sheet 1 runs, before sheet 2.
    /// </summary>
    public void pp(){
        charaobj.SetActive(true);
        tutorialmessage.SetActive(true);
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        message.SetMessagePanel("最後にHoldノーツ！\n最後まで長押し！");
    }
    /// <summary>
    /// Shown at steps 14, 18 and 22, between the two runs of each practice sheet.
    /// </summary>
    public void qq(){
        charaobj.SetActive(true);
        tutorialmessage.SetActive(true);
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        message.SetMessagePanel("もう一回！");
    }
    /// <summary>
    /// Step 24: shown after the last practice chart.
    /// </summary>
    public void rr(){
        charaobj.SetActive(true);

        tutorialmessage.SetActive(true);
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        message.SetMessagePanel("素晴らしいわ！\nここまでできれば大丈夫そうね！");
    }
    /// <summary>
    /// Step 25: sets the title text for the third title call.
    /// </summary>
    public void ss(){
        tutorialmessage.SetActive(true);
        titletxt.text = "判定について";
        message.SetMessagePanel("次はタップしたときの\n判定について説明するわ。");
    }
    /// <summary>
    /// Runs after the third title: hides it, and shows the panel and character again.
    /// </summary>
    public void tt(){
        title.SetActive(false);
        tutorialmessage.SetActive(true);
        charaobj.SetActive(true);
        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        message.SetMessagePanel("Tapノーツ、Shakeノーツには\nmiss、good、great、perfectの\n4つの判定が存在するわ。");
    }
    /// <summary>
    /// Steps 27 to 36 each show one message and keep notes[0] on screen.
    /// </summary>
    public void uu(){

        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("タップしたときのノーツの光り方で\nどの判定か判断できるのよ。");
    }

    /// <summary>
    /// Step 28 message, with the sample notes[0] still active.
    /// </summary>
    public void vv(){

        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("perfectなら虹色\ngreatなら赤色\ngoodなら青色に光って\nmissなら光らないわ。");
    }

    /// <summary>
    /// Step 29 message.
    /// </summary>
    public void ww(){
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("Slideノーツはperfect判定しかないから\n少しタイミングが合っていなくても大丈夫！");
    }

    /// <summary>
    /// Step 30 message.
    /// </summary>
    public void xx(){

        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("Holdノーツはmiss判定がないから\n少しなら早く押しても大丈夫よ");
    }
    /// <summary>
    /// Step 31 message.
    /// </summary>
    public void yy(){
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("でもノーツは見逃すとmissになるから\n見逃さないようにしてね！");
    }
    /// <summary>
    /// Step 32 message.
    /// </summary>
    public void zz(){
        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("perfectを取ると\nより多くのスコアとお金がもらえるから\nできるだけperfectを狙うといいわ。");
    }
    /// <summary>
    /// Step 33 message.
    /// </summary>
    public void aaa(){
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("お金は探索モードで消費すると\nたくさんのイラストや楽曲などを入手できるから\nできるだけ集めたほうがいいわ！");
    }
    /// <summary>
    /// Step 34 message.
    /// </summary>
    public void bbb(){
        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("これで基本的な説明は終わりよ。");
    }

    /// <summary>
    /// Step 35 message.
    /// </summary>
    public void ccc(){
        charaimg.sprite = Resources.Load("defreimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("わからないことがあったら\n画面にあるiをタップしてね");
    }
    /// <summary>
    /// Step 36 message, the last before eee.
    /// </summary>
    public void ddd(){
        charaimg.sprite = Resources.Load("smilereimu", typeof(Sprite)) as Sprite;
        tutorialmessage.SetActive(true);
        notes[0].SetActive(true);
        message.SetMessagePanel("それじゃあ\n東方鍵盤遊戯を楽しんでね！");
    }
    /// <summary>
    /// Saves the "tutorial" flag as 1 and writes PlayerPrefs to disk at once with Save, then hands
    /// control to the loader's Farm2.
    /// </summary>
    public void eee(){
        PlayerPrefs.SetInt("tutorial",1);
        PlayerPrefs.Save();
        loader.Farm2();
    }
    /// <summary>
    /// Builds and starts one practice chart from sheet sheetnumber of the "tutorial" asset. It
    /// works like Start does for play, but uses skin 0, a fixed 120 BPM clip and no chart offset.
    /// It depends on i, next, the t1..L4 fields, time and nexttime being 0, either from their
    /// initial values or from the reset NoteIns makes on a chart's end row.
    /// </summary>
    public void tapnotetutorial(){

        // Always uses skin 0, whatever skin is saved.
        TapNote = Resources.Load("Note/" + 0, typeof(GameObject)) as GameObject;
        SlideNote = Resources.Load("Slide/" + 0, typeof(GameObject)) as GameObject;
        ShakeNote = Resources.Load("Shake/" + 0, typeof(GameObject)) as GameObject;
        LongNote = Resources.Load("Hold/" + 0 + "0", typeof(GameObject)) as GameObject;
        LongNoteFin = Resources.Load("Hold/" + 0 + "1", typeof(GameObject)) as GameObject;




        // The music starts after 3 s plus the saved offset; no chart offset is added here.
        Invoke("MusicStart", 3.0f + PlayerPrefs.GetFloat(offsetKey,0.0f) );

        // NoteIns reads from row 0 of this chart.
        i = 0;

        // Turns on spawning for tutorial charts in Update.
        tutorialgamenowor = true;

        // Each call adds one more AudioSource to this GameObject and points audioSource at it.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = Resources.Load("Sound/Tempo120") as AudioClip;

        // Fixed tempo: one beat is 0.5 s, so code 4 adds 0.5, code 8 adds 0.25 and code 16 adds
        // 0.125.
        BPM = 120f;
        ippaku = 60f/BPM;
        // The first row of this chart spawns at time 0.
        nexttimelist.Add(0);
        // The chart asset is reloaded on every call, and sheetnumber picks the practice chart
        // within it.
        Charts3 = Resources.Load("tutorial") as Entity_Sheet5;
        int o = 0;
        // Same Next code table as in play; the loop stops at the first 810 code.
        while(next != 810){
            next = Charts3.sheets[sheetnumber].list[o].Next;

            if(next == 1){
                nexttime += ippaku * 4f;
                nexttimelist.Add(nexttime);

            }
            if(next == 2){

                nexttime += ippaku * 2f;
                nexttimelist.Add(nexttime);
            }
            if(next == 4){

                nexttime += ippaku ;
                nexttimelist.Add(nexttime);
            }
            if(next == 6){

                nexttime += ippaku / 1.5f;
                nexttimelist.Add(nexttime);
            }
            if(next == 8){

                nexttime += ippaku / 2f;
                nexttimelist.Add(nexttime);
            }
            if(next == 816){

                nexttime += ippaku / 2f + ippaku / 4f;
                nexttimelist.Add(nexttime);
            }
            if(next == 12){

                nexttime += ippaku / 3f;
                nexttimelist.Add(nexttime);
            }
            if(next == 16){

                nexttime += ippaku / 4f;
                nexttimelist.Add(nexttime);
            }
            if(next == 24){

                nexttime += ippaku / 6f;
                nexttimelist.Add(nexttime);
            }
            if(next == 32){

                nexttime += ippaku / 8f;
                nexttimelist.Add(nexttime);
            }
            o++;
        }
        // Row index for the build pass.
        int p = 0;




        // Builds the practice chart's notes with the same lane wiring and queues as in Start, so
        // NoteIns can activate them by row.
        while(t1 != 810){
            t1 = Charts3.sheets[sheetnumber].list[p].Tap1;
            t2 = Charts3.sheets[sheetnumber].list[p].Tap2;
            t3 = Charts3.sheets[sheetnumber].list[p].Tap3;
            t4 = Charts3.sheets[sheetnumber].list[p].Tap4;
            s1 = Charts3.sheets[sheetnumber].list[p].Slide1;
            s2 = Charts3.sheets[sheetnumber].list[p].Slide2;
            s3 = Charts3.sheets[sheetnumber].list[p].Slide3;
            s4 = Charts3.sheets[sheetnumber].list[p].Slide4;
            L1 = Charts3.sheets[sheetnumber].list[p].Long1;
            L2 = Charts3.sheets[sheetnumber].list[p].Long2;
            L3 = Charts3.sheets[sheetnumber].list[p].Long3;
            L4 = Charts3.sheets[sheetnumber].list[p].Long4;

            //ノーツ配置に必要な変数は１曲目　[3],という感じに取得することができます。




            //縦１列のノーツ配置

            if(t1 == 1)
            {



                // Lane 1 tap for the practice chart.
                var tn1 = Instantiate(TapNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                tn1.transform.SetAsLastSibling();
                var n3 = tn1.GetComponent<Note>();
                n3.manager = gameObject.GetComponent<Manager>();
                n3.da = this.da;
                n3.noseor = nose;
                n3.skillnumber = skillnumber;
                n3.shine = shine[3];
                n3.notevarue = 1;
                n3.Score = Score;
                n3.criticaltime = criticaltime;

                n3.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n3.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                n3.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                n3.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                n3.collider = tn1.gameObject.GetComponent<BoxCollider2D>();
                L.AllList.Add(n3);
                n3.soundId1 = Se1;

                iTween.MoveTo(tn1,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note1List.Add(tn1);
                n3.T = L;

            }
            // Lane 1 shake for the practice chart; it gets the Main Camera like a shake note in
            // play.
            if(t1 == 2){
                var tn1 = Instantiate(ShakeNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                tn1.transform.SetAsLastSibling();
                var n3 = tn1.GetComponent<Note>();
                n3.manager = gameObject.GetComponent<Manager>();
                n3.notevarue = 1;
                n3.skillnumber = skillnumber;
                n3.noseor = nose;
                n3.da = this.da;
                n3.shine = shine[3];
                n3.Score = Score;
                n3.soundId1 = Se1;
                n3.Camera = GameObject.Find("Main Camera");
                n3.criticaltime = criticaltime;

                n3.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n3.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                n3.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                n3.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                n3.collider = tn1.gameObject.GetComponent<BoxCollider2D>();
                L.AllList.Add(n3);
                n3.T = L;

                iTween.MoveTo(tn1,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note1List.Add(tn1);
            }


            // Lane 2 tap for the practice chart.
            if(t2 == 1){



                var tn2 = Instantiate(TapNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n4 = tn2.GetComponent<Note>();
                tn2.transform.SetAsLastSibling();
                n4.shine = shine[2];
                n4.da = this.da;
                n4.noseor = nose;
                n4.skillnumber = skillnumber;
                n4.manager = gameObject.GetComponent<Manager>();
                n4.notevarue = 2;
                n4.Score = Score;
                n4.soundId1 = Se1;
                n4.criticaltime = criticaltime;

                n4.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n4.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                n4.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                n4.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                n4.collider = tn2.gameObject.GetComponent<BoxCollider2D>();
                ML.AllList.Add(n4);
                n4.T = ML;

                iTween.MoveTo(tn2,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note2List.Add(tn2);

            }
            // Lane 2 shake for the practice chart.
            if(t2 == 2){
                var tn2 = Instantiate(ShakeNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n4 = tn2.GetComponent<Note>();
                n4.da = this.da;
                n4.skillnumber = skillnumber;
                tn2.transform.SetAsLastSibling();
                n4.shine = shine[2];
                n4.noseor = nose;
                n4.soundId1 = Se1;
                n4.manager = gameObject.GetComponent<Manager>();
                n4.Camera = GameObject.Find("Main Camera");
                n4.notevarue = 2;
                n4.Score = Score;
                n4.criticaltime = criticaltime;

                n4.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n4.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                n4.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                n4.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                n4.collider = tn2.gameObject.GetComponent<BoxCollider2D>();
                ML.AllList.Add(n4);
                n4.T = ML;
                iTween.MoveTo(tn2,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note2List.Add(tn2);
            }


            // Lane 3 tap for the practice chart.
            if(t3 == 1){
                var tn3 = Instantiate(TapNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n5 = tn3.GetComponent<Note>();
                n5.da = this.da;
                n5.skillnumber = skillnumber;
                tn3.transform.SetAsLastSibling();
                n5.shine = shine[1];
                n5.noseor = nose;
                n5.soundId1 = Se1;
                n5.manager = gameObject.GetComponent<Manager>();

                n5.criticaltime = criticaltime;
                n5.notevarue = 3;
                n5.Score = Score;

                n5.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n5.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                n5.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                n5.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                n5.collider = tn3.gameObject.GetComponent<BoxCollider2D>();
                MR.AllList.Add(n5);
                n5.T = MR;
                iTween.MoveTo(tn3,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note3List.Add(tn3);

            }
            // Lane 3 shake for the practice chart.
            if(t3 == 2){
                var tn3 = Instantiate(ShakeNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n5 = tn3.GetComponent<Note>();
                n5.da = this.da;
                n5.noseor = nose;
                tn3.transform.SetAsLastSibling();
                n5.skillnumber = skillnumber;
                n5.shine = shine[1];
                n5.soundId1 = Se1;
                n5.manager = gameObject.GetComponent<Manager>();
                n5.Camera = GameObject.Find("Main Camera");
                n5.criticaltime = criticaltime;
                n5.notevarue = 3;
                n5.Score = Score;

                n5.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n5.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                n5.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                n5.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                n5.collider = tn3.gameObject.GetComponent<BoxCollider2D>();
                MR.AllList.Add(n5);
                n5.T = MR;
                iTween.MoveTo(tn3,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note3List.Add(tn3);
            }


            // Lane 4 tap for the practice chart.
            if(t4 == 1){
                var tn4 = Instantiate(TapNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n6 = tn4.GetComponent<Note>();
                n6.da = this.da;
                n6.noseor = nose;
                n6.skillnumber = skillnumber;
                n6.manager = gameObject.GetComponent<Manager>();
                tn4.transform.SetAsLastSibling();
                n6.shine = shine[0];
                n6.soundId1 = Se1;
                n6.notevarue = 4;
                n6.Score = Score;
                n6.criticaltime = criticaltime;

                n6.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n6.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                n6.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                n6.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                n6.collider = tn4.gameObject.GetComponent<BoxCollider2D>();
                R.AllList.Add(n6);
                n6.T = R;
                iTween.MoveTo(tn4,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note4List.Add(tn4);

            }
            // Lane 4 shake for the practice chart.
            if(t4 == 2){
                var tn4 = Instantiate(ShakeNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n6 = tn4.GetComponent<Note>();
                n6.shine = shine[0];
                n6.noseor = nose;
                n6.da = this.da;
                n6.skillnumber = skillnumber;
                n6.manager = gameObject.GetComponent<Manager>();
                n6.Camera = GameObject.Find("Main Camera");
                tn4.transform.SetAsLastSibling();
                n6.notevarue = 4;
                n6.soundId1 = Se1;
                n6.Score = Score;
                n6.criticaltime = criticaltime;

                n6.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n6.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                n6.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                n6.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                n6.collider = tn4.gameObject.GetComponent<BoxCollider2D>();
                R.AllList.Add(n6);
                n6.T = R;
                iTween.MoveTo(tn4,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                note4List.Add(tn4);

            }


            // Practice slides use sa and Se2, as in play.
            if(s1 == 1){
                var s11 = Instantiate(SlideNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n31 = s11.GetComponent<Note>();
                n31.shine = shine[3];
                n31.noseor = nose;
                n31.skillnumber = skillnumber;
                n31.sa = this.sa;
                n31.manager = gameObject.GetComponent<Manager>();
                s11.transform.SetAsLastSibling();
                n31.notevarue = 1;
                n31.soundId1 = Se2;
                n31.criticaltime = criticaltime;
                n31.Score = Score;

                n31.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n31.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                n31.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                n31.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                n31.collider = s11.gameObject.GetComponent<BoxCollider2D>();
                L.AllList.Add(n31);
                n31.T = L;
                iTween.MoveTo(s11,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                slide1List.Add(s11);
            }
            if(s2 == 1){
                var s21 = Instantiate(SlideNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n41 = s21.GetComponent<Note>();
                n41.shine = shine[2];
                n41.noseor = nose;
                n41.skillnumber = skillnumber;
                n41.sa = this.sa;
                n41.manager = gameObject.GetComponent<Manager>();
                s21.transform.SetAsLastSibling();
                n41.notevarue = 2;
                n41.soundId1 = Se2;
                n41.Score = Score;
                n41.criticaltime = criticaltime;
                n41.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n41.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                n41.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                n41.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                n41.collider = s21.gameObject.GetComponent<BoxCollider2D>();
                ML.AllList.Add(n41);
                n41.T = ML;
                iTween.MoveTo(s21,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                slide2List.Add(s21);
            }
            if(s3 == 1){
                var s31 = Instantiate(SlideNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n51 = s31.GetComponent<Note>();
                n51.shine = shine[1];
                n51.noseor = nose;
                n51.skillnumber = skillnumber;
                n51.sa = this.sa;
                n51.manager = gameObject.GetComponent<Manager>();
                s31.transform.SetAsLastSibling();
                n51.notevarue = 3;
                n51.soundId1 = Se2;
                n51.Score = Score;
                n51.criticaltime = criticaltime;

                n51.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n51.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                n51.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                n51.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                n51.collider = s31.gameObject.GetComponent<BoxCollider2D>();
                MR.AllList.Add(n51);
                n51.T = MR;
                iTween.MoveTo(s31,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                slide3List.Add(s31);
            }
            if(s4 == 1){
                var s41 = Instantiate(SlideNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var n61 = s41.GetComponent<Note>();
                n61.shine = shine[0];
                n61.noseor = nose;
                n61.skillnumber = skillnumber;
                n61.sa = this.sa;
                n61.manager = gameObject.GetComponent<Manager>();
                s41.transform.SetAsLastSibling();
                n61.notevarue = 4;
                n61.soundId1 = Se2;
                n61.Score = Score;
                n61.criticaltime = criticaltime;
                n61.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                n61.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                n61.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                n61.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                n61.collider = s41.gameObject.GetComponent<BoxCollider2D>();
                R.AllList.Add(n61);
                n61.T = R;
                iTween.MoveTo(s41,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                slide4List.Add(s41);
            }

            // Lane 1 hold start for the practice chart, opened in Longfin1List.
            if(L1 == 1){
                var l11 = Instantiate(LongNote,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l21 = l11.GetComponent<Note>();
                l21.da = this.da;
                l21.noseor = nose;
                l21.skillnumber = skillnumber;
                l21.manager = gameObject.GetComponent<Manager>();
                l21.shine = shine[3];
                l11.transform.SetAsLastSibling();
                l21.notevarue = 1;
                l21.soundId1 = Se1;
                l21.criticaltime = criticaltime;
                l21.Score = Score;

                l21.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l21.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                l21.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                l21.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                l21.collider = l11.gameObject.GetComponent<BoxCollider2D>();
                L.AllList.Add(l21);
                l21.T = L;
                iTween.MoveTo(l11,iTween.Hash("x", -9.6f, "y",  -12, "time",criticaltime, "easetype", iTween.EaseType.linear));
                Long1List.Add(l11);
                Longfin1List.Add(l11);

            }
            // Lane 1 hold end for the practice chart, paired with the oldest open start.
            if(L1 == 2){
                var l21 = Instantiate(LongNoteFin,new Vector3(-0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l31 = l21.GetComponent<Note>();
                l31.shine = shine[3];
                l31.noseor = nose;
                l31.da = this.da;
                l31.skillnumber = skillnumber;
                l31.soundId1 = Se1;
                l21.transform.SetAsLastSibling();
                l31.manager = gameObject.GetComponent<Manager>();
                l31.notevarue = 1;
                l31.criticaltime = criticaltime;
                l31.Score = Score;

                l31.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l31.Effects[0] = GameObject.Find("Effect1").GetComponent<Animator>();
                l31.Effects[1] = GameObject.Find("Effect2").GetComponent<Animator>();
                l31.Effects[2] = GameObject.Find("Effect3").GetComponent<Animator>();
                l31.collider = l21.gameObject.GetComponent<BoxCollider2D>();
                l31.LongStart = Longfin1List[0].gameObject;
                l31.check = Longfin1List[0].GetComponent<Note>();
                Longfin1List[0].GetComponent<Note>().LongFin = l21.gameObject;
                l31.collider = l21.gameObject.GetComponent<BoxCollider2D>();
                l31.Fincol = Longfin1List[0].gameObject.GetComponent<BoxCollider2D>();
                Longfin1List[0].GetComponent<Note>().Fincol = l21.gameObject.GetComponent<BoxCollider2D>();
                l31.T = L;
                iTween.MoveTo(l21,iTween.Hash("x", -9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long1List.Add(l21);
                Longfin1List.RemoveAt(0);

            }

            // Lane 2 hold start for the practice chart.
            if(L2 == 1){
                var l12 = Instantiate(LongNote,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l22 = l12.GetComponent<Note>();
                l22.shine = shine[2];
                l22.noseor = nose;
                l22.da = this.da;
                l22.skillnumber = skillnumber;
                l22.soundId1 = Se1;
                l12.transform.SetAsLastSibling();
                l22.manager = gameObject.GetComponent<Manager>();
                l22.notevarue = 2;
                l22.Score = Score;
                l22.criticaltime = criticaltime;

                l22.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l22.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                l22.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                l22.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                l22.collider = l12.gameObject.GetComponent<BoxCollider2D>();
                ML.AllList.Add(l22);
                l22.T = ML;
                iTween.MoveTo(l12,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long2List.Add(l12);
                Longfin2List.Add(l12);
            }
            // Lane 2 hold end for the practice chart.
            if(L2 == 2){
                var l22 = Instantiate(LongNoteFin,new Vector3(-0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l32 = l22.GetComponent<Note>();
                l32.shine = shine[2];
                l32.noseor = nose;
                l32.skillnumber = skillnumber;
                l32.da = this.da;
                l32.soundId1 = Se1;
                l32.manager = gameObject.GetComponent<Manager>();
                l22.transform.SetAsLastSibling();
                l32.notevarue = 2;
                l32.Score = Score;
                l32.criticaltime = criticaltime;

                l32.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l32.Effects[0] = GameObject.Find("Effect4").GetComponent<Animator>();
                l32.Effects[1] = GameObject.Find("Effect5").GetComponent<Animator>();
                l32.Effects[2] = GameObject.Find("Effect6").GetComponent<Animator>();
                l32.collider = l22.gameObject.GetComponent<BoxCollider2D>();


                l32.LongStart = Longfin2List[0].gameObject;
                l32.check = Longfin2List[0].GetComponent<Note>();
                l32.T = ML;


                Longfin2List[0].GetComponent<Note>().LongFin = l22.gameObject;
                l22.GetComponent<Note>().Fincol = Longfin2List[0].gameObject.GetComponent<BoxCollider2D>();

                Longfin2List[0].GetComponent<Note>().Fincol = l22.gameObject.GetComponent<BoxCollider2D>();
                iTween.MoveTo(l22,iTween.Hash("x", -3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long2List.Add(l22);
                Longfin2List.RemoveAt(0);

            }
            // Lane 3 hold start for the practice chart.
            if(L3 == 1){
                var l13 = Instantiate(LongNote,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l23 = l13.GetComponent<Note>();
                l23.soundId1 = Se1;
                l23.noseor = nose;
                l23.skillnumber = skillnumber;
                l23.da = this.da;
                l23.manager = gameObject.GetComponent<Manager>();
                l23.shine = shine[1];
                l13.transform.SetAsLastSibling();
                l23.notevarue = 3;
                l23.Score = Score;
                l23.criticaltime = criticaltime;

                l23.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l23.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                l23.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                l23.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();
                l23.collider = l13.gameObject.GetComponent<BoxCollider2D>();
                MR.AllList.Add(l23);
                l23.T = MR;
                iTween.MoveTo(l13,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long3List.Add(l13);
                Longfin3List.Add(l13);
            }
            // Lane 3 hold end for the practice chart.
            if(L3 == 2){

                var l23 = Instantiate(LongNoteFin,new Vector3(0.25f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l33 = l23.GetComponent<Note>();
                l33.noseor = nose;
                l33.skillnumber = skillnumber;
                l33.soundId1 = Se1;
                l33.da = this.da;
                l33.shine = shine[1];
                l23.transform.SetAsLastSibling();
                l33.manager = gameObject.GetComponent<Manager>();
                l33.notevarue = 3;
                l33.Score = Score;
                l33.criticaltime = criticaltime;
                l33.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l33.Effects[0] = GameObject.Find("Effect7").GetComponent<Animator>();
                l33.Effects[1] = GameObject.Find("Effect8").GetComponent<Animator>();
                l33.Effects[2] = GameObject.Find("Effect9").GetComponent<Animator>();

                Longfin3List[0].GetComponent<Note>().Fincol = l23.gameObject.GetComponent<BoxCollider2D>();
                l33.check = Longfin3List[0].GetComponent<Note>();
                l33.collider = l23.gameObject.GetComponent<BoxCollider2D>();
                l33.Fincol = Longfin3List[0].gameObject.GetComponent<BoxCollider2D>();
                l33.T = MR;
                l33.LongStart = Longfin3List[0].gameObject;

                Longfin3List[0].GetComponent<Note>().LongFin = l23.gameObject;
                iTween.MoveTo(l23,iTween.Hash("x", 3.1f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long3List.Add(l23);
                Longfin3List.RemoveAt(0);

            }
            // Lane 4 hold start for the practice chart.
            if(L4 == 1){
                var l14 = Instantiate(LongNote,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l24 = l14.GetComponent<Note>();
                l14.transform.SetAsLastSibling();
                l24.noseor = nose;
                l24.soundId1 = Se1;
                l24.skillnumber = skillnumber;
                l24.da = this.da;
                l24.shine = shine[0];
                l24.manager = gameObject.GetComponent<Manager>();
                l24.notevarue = 4;
                l24.Score = Score;
                l24.criticaltime = criticaltime;

                l24.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l24.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                l24.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                l24.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                l24.collider = l14.gameObject.GetComponent<BoxCollider2D>();
                R.AllList.Add(l24);
                l24.T = R;
                iTween.MoveTo(l14,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long4List.Add(l14);
                Longfin4List.Add(l14);
            }
            // Lane 4 hold end for the practice chart.
            if(L4 == 2){

                var l24 = Instantiate(LongNoteFin,new Vector3(0.75f, 5.0f, 0.0f),TapNote.transform.rotation);
                var l34 = l24.GetComponent<Note>();
                l34.soundId1 = Se1;
                l34.da = this.da;
                l34.noseor = nose;
                l34.skillnumber = skillnumber;
                l24.transform.SetAsLastSibling();
                l34.shine = shine[0];
                l34.manager = gameObject.GetComponent<Manager>();
                l34.notevarue = 4;
                l34.Score = Score;
                l34.criticaltime = criticaltime;

                l34.combo = GameObject.Find("ComboCount").GetComponent<ComboCount>();
                l34.Effects[0] = GameObject.Find("Effect10").GetComponent<Animator>();
                l34.Effects[1] = GameObject.Find("Effect11").GetComponent<Animator>();
                l34.Effects[2] = GameObject.Find("Effect12").GetComponent<Animator>();
                l34.collider = l24.gameObject.GetComponent<BoxCollider2D>();
                l34.Fincol = Longfin4List[0].gameObject.GetComponent<BoxCollider2D>();
                l34.check = Longfin4List[0].GetComponent<Note>();
                l34.LongStart = Longfin4List[0].gameObject;
                l34.T = R;

                Longfin4List[0].GetComponent<Note>().LongFin = l24.gameObject;
                Longfin4List[0].GetComponent<Note>().Fincol = l24.gameObject.GetComponent<BoxCollider2D>();


                iTween.MoveTo(l24,iTween.Hash("x", 9.6f, "y",  -12, "time", criticaltime, "easetype", iTween.EaseType.linear));
                Long4List.Add(l24);
                Longfin4List.RemoveAt(0);
            }












            // The build ends after the row whose Tap1 is 810.
            p++;


        }
    }

        /// <summary>
        /// Back button handler that needs two taps. The first only changes the prompt text. The
        /// second stops the play clock, plays move1 and move2 in reverse, and loads the Select
        /// scene 2 s later.
        /// </summary>
        public void Select2 () {
        if(tapnum == 0)
        {
            tapnum++;
            backtext.text = "もう一回\nタップで\n戻る";
        }
        else if(tapnum == 1)
        {
            // Delays the scene load so the reverse animation can play.
            Invoke("Selectact",2f);
            gamenow = false;
            move1.reverce2();
            move2.reverce();
        }

    }
    private void Selectact () {
        // Leaves for the Select scene.
        SceneManager.LoadScene("Select");
    }

    /// <summary>
    /// PlayerPrefs key for the chosen note skin; 0 is used when no value is saved.
    /// </summary>
    private string skinkey = "skin";

    /// <summary>
    /// Per-lane queues of tap and shake objects in row order. Start or tapnotetutorial fills them,
    /// and NoteIns drains them from the front.
    /// </summary>
    public List<GameObject> note1List = new List<GameObject>();
    public List<GameObject> note2List = new List<GameObject>();
    public List<GameObject> note3List = new List<GameObject>();
    public List<GameObject> note4List = new List<GameObject>();

    /// <summary>
    /// Per-lane queues of slide objects, kept apart from the taps.
    /// </summary>
    public List<GameObject> slide1List = new List<GameObject>();
    public List<GameObject> slide2List = new List<GameObject>();
    public List<GameObject> slide3List = new List<GameObject>();
    public List<GameObject> slide4List = new List<GameObject>();

    /// <summary>
    /// Per-lane queues of hold starts and ends together, in row order, drained by NoteIns for both
    /// value 1 and value 2.
    /// </summary>
    public List<GameObject> Long1List = new List<GameObject>();
    public List<GameObject> Long2List = new List<GameObject>();
    public List<GameObject> Long3List = new List<GameObject>();
    public List<GameObject> Long4List = new List<GameObject>();
    /// <summary>
    /// Per-lane lists of open holds, used only while building: each start is appended, then removed
    /// when the next end in that lane is built.
    /// </summary>
    public List<GameObject> Longfin1List = new List<GameObject>();
    public List<GameObject> Longfin2List = new List<GameObject>();
    public List<GameObject> Longfin3List = new List<GameObject>();
    public List<GameObject> Longfin4List = new List<GameObject>();



    /// <summary>
    /// PlayerPrefs keys for the reward image indices read in Awake.
    /// </summary>
    public string backsheetkey = "backsheet";
    public string backlistkey = "backlist";

    /// <summary>
    /// PlayerPrefs key whose value 1 turns on nose.
    /// </summary>
    public string nosekey = "nose";


}
