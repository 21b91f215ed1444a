/*
 * Times and judges one rhythm-game note from the moment it is enabled. Start launches iTween scale
 * and rotate tweens. Update advances timer while noteOR is set and applies automatic misses and
 * auto-play. The input methods tap, Slide, SlideT, Hold and Out grade timer against a centre at
 * criticaltime / 2. Each judgement updates counts on manager and score and combo on combo, plays
 * an Effects animator and removes the first entry of T.AllList. A long note is a head Note plus an
 * end-marker Note linked through check, and the head's longnow and nottap flags tell the end
 * marker whether to score or vanish.
 */
using UnityEngine;


public class Note : MonoBehaviour
{
    public GameObject note;
    /// <summary>
    /// Seconds since noteOR was set, compared against criticaltime / 2, the moment the note should
    /// be hit.
    /// </summary>
    public float timer;
    /// <summary>
    /// Gate for the timer: while false, timer does not advance here and no automatic miss or
    /// auto-play happens.
    /// </summary>
    public bool noteOR;
    /// <summary>
    /// Length of the scale tween; its half is the judgement centre. With criticaltime 2 the centre
    /// is 1.0 s, giving good 0.8 to 0.9, great 0.9 to 0.96, perfect 0.96 to 1.04, great 1.04 to
    /// 1.15, and a miss after 1.15.
    /// </summary>
    public float criticaltime;
    public GameObject[] Effect;
    /// <summary>
    /// Indexed by grade: 0 plays GoodEffect, 1 plays Great, 2 plays ParfectEffect.
    /// </summary>
    public Animator[] Effects;
    public GameObject Tapse;
    bool tapend;
    public GameObject Counter;
    public BoxCollider2D collider;
    public int notevarue;
    /// <summary>
    /// Points for a perfect; great gives Score / 2 and good Score / 5, both integer divisions, so
    /// Score 7 gives 3 and 1.
    /// </summary>
    public int Score;
    /// <summary>
    /// When true, the note is never scored or counted as a miss; it only hides itself once the
    /// window has passed.
    /// </summary>
    public bool testnote;
    public Shine shine;
    public GameObject LongStart;
    public GameObject LongFin;
    public Note check;
    public BoxCollider2D Fincol;
    /// <summary>
    /// Marks a long-note head, which tap ignores and Hold judges.
    /// </summary>
    public bool Long;
    /// <summary>
    /// Marks a long-note end marker, which scores itself when its timer reaches the centre.
    /// </summary>
    public bool LongFinOR;
    public LineRenderer line;
    public ComboCount combo;
    /// <summary>
    /// Set by Hold when the head is pressed in time; it suppresses the head's timeout miss and lets
    /// Out register a release.
    /// </summary>
    public bool longnow;
    /// <summary>
    /// Set both by a successful Hold and by the head's timeout miss, so the end marker's Start
    /// reads it together with longnow.
    /// </summary>
    public bool nottap;
    public bool overcheck;
    public Manager manager;
    public int soundId1;
    public int soundId2;
    public bool starting;
    public bool shakenote;
    public GameObject Camera;
    /// <summary>
    /// Copied from AssistToggle.toggleor at Start; when true, Out ignores releases of a held long
    /// note.
    /// </summary>
    public bool assistor;
    /// <summary>
    /// Changes Saisenplus amounts: 4 raises the perfect bonus to 6 and drops the good and great
    /// bonuses, 5 costs 100 per miss, and on slides 1 gives 6 and 4 gives 4.
    /// </summary>
    public int skillnumber;
    public AudioSource da;
    public AudioSource sa;
    /// <summary>
    /// Auto-play flag: Update calls the tag's input method once at the centre, which falls in the
    /// perfect window.
    /// </summary>
    public bool autonoteor;
    public TapZone T;
    /// <summary>
    /// When true, da and sa are not played, so hits are silent while judgement goes on.
    /// </summary>
    public bool noseor;

    private void Start()
    {
        starting = true;
        assistor=AssistToggle.toggleor;
        // Scale x grows linearly to 3 over the whole criticaltime, so the note's size tracks
        // timer; Hold stops this tween once the head is held.
        iTween.ScaleTo(this.gameObject, iTween.Hash(
                    "x", 3,
                     "time", criticaltime,
                     "easetype", iTween.EaseType.linear
                 ));
        // Rotation reaches x 0 at criticaltime / 2, the judgement centre.
        iTween.RotateTo(this.gameObject, iTween.Hash(
                     "x", 0,
                     "time", criticaltime / 2,
                     "easetype", iTween.EaseType.linear
                 ));
        // An end marker whose head already timed out hides at once: the head's miss sets nottap
        // but leaves longnow false, whereas Hold sets both.
        if (LongFinOR && !check.longnow&&check.nottap)
        {
            this.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        if (noteOR)
        {
            // Timer advances only inside this noteOR block, so every window and timeout below
            // depends on noteOR having been set.
            timer += Time.deltaTime;
            if (timer >= criticaltime / 2 - 0.3f)
            {
                overcheck = true;
            }
            // Head timeout: 0.15 s past the centre without a Hold counts as a miss. The end marker
            // and its collider go with it, and nottap is set for the end marker's Start check.
            // Deactivating the object stops Update, so the miss is counted once.
            if (timer >= criticaltime / 2 + 0.15f && !testnote && !longnow && Long)
            {
                combo.ComboCut();
                manager.miss += 1;
                if (skillnumber == 5)
                {
                    combo.Saisenplus(-100);
                }
                T.AllList.RemoveAt(0);
                this.gameObject.SetActive(false);
                Fincol.enabled = false;
                LongFin.SetActive(false);
                nottap = true;
                overcheck = false;
            }
            // A plain note misses strictly after centre + 0.15 s; with skill 5 the miss also costs
            // 100 through Saisenplus.
            if (timer > criticaltime / 2 + 0.15f && !testnote && !Long)
            {
                combo.ComboCut();
                manager.miss += 1;
                if (skillnumber == 5)
                {
                    combo.Saisenplus(-100);
                }
                overcheck = false;
                T.AllList.RemoveAt(0);
                this.gameObject.SetActive(false);
            }
            if (timer >= criticaltime / 2 + 0.15f && testnote && !Long)
            {
                collider.enabled = false;
                this.gameObject.SetActive(false);
            }
            // The tag chooses the input method, and autonoteor is cleared first so each call fires
            // only once. At exactly the centre, tap and Hold take their perfect branch.
            if (autonoteor && timer >= criticaltime / 2 && this.gameObject.tag == "Note")
            {
                autonoteor = false;
                tap();
            }
            if (autonoteor && timer >= criticaltime / 2 && this.gameObject.tag == "Slide")
            {
                autonoteor = false;
                Slide();
            }
            if (autonoteor && timer >= criticaltime / 2 && this.gameObject.tag == "Long")
            {
                autonoteor = false;
                Hold();
            }
        }
        // Redrawn every frame so the line follows both ends while they tween.
        if (Long)
        {
            line.SetPosition(0, this.gameObject.transform.position);
            line.SetPosition(1, LongFin.transform.position);
        }
        // This block sits outside the noteOR check, but timer grows only under noteOR above. The
        // end marker scores a perfect on reaching the centre with no input check; only a release
        // through Out can hide it earlier. It also removes one list entry and hides LongStart.
        if (timer >= criticaltime / 2 && LongFinOR)
        {
            combo.UpdateCombo(1);
            combo.Scoreplus(Score);
            if (skillnumber == 4)
            {
                combo.Saisenplus(6);
            }
            if (skillnumber != 4)
            {
                combo.Saisenplus(3);
            }
            manager.parfect++;
            shine.Astart();
            Effects[2].Play("ParfectEffect", 0, 0);
            if (noseor == false)
            {
                da.Play();
            }
            collider.enabled = false;
            this.gameObject.SetActive(false);
            T.AllList.RemoveAt(0);
            Fincol.enabled = false;
            LongStart.SetActive(false);
            overcheck = true;
        }

    }
    /// <summary>
    /// Grades a tap on a plain note by where timer falls: before centre − 0.2 it is a miss, then
    /// good, great, perfect and late great. The windows are half-open and disjoint, so at most one
    /// branch runs. After centre + 0.15 nothing happens here and Update records the miss. The
    /// shakenote branches repeat the grades with a 0.5 s camera shake, and their miss also disables
    /// the collider.
    /// </summary>
    public void tap()
    {
        if (timer < criticaltime / 2 - 0.2f && !testnote && !Long && !shakenote)
        {
            starting = false;
            combo.ComboCut();
            manager.miss += 1;
            if (skillnumber == 5)
            {
                combo.Saisenplus(-100);
            }
            overcheck = false;
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        // Good still breaks the combo through ComboCut while adding Score / 5 points.
        if (timer >= criticaltime / 2 - 0.2f && timer < criticaltime / 2 - 0.1f && !testnote && !Long && !shakenote)
        {
            starting = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            overcheck = false;
            combo.ComboCut();
            manager.good++;
            if (skillnumber != 4)
            {
                combo.Saisenplus(1);
            }
            combo.Scoreplus(Score / 5);
            Effects[0].Play("GoodEffect", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        if (timer >= criticaltime / 2 - 0.1f && timer < criticaltime / 2 - 0.04f && !testnote && !Long && !shakenote)
        {
            starting = false;
            shine.Astart();
            if (noseor == false)
            {
                da.Play();
            }
            overcheck = false;
            combo.UpdateCombo(1);
            if (skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            manager.great += 1;
            combo.Scoreplus(Score / 2);
            Effects[1].Play("Great", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        // The perfect window spans 0.08 s around the centre; skill 4 raises its Saisenplus bonus
        // from 3 to 6.
        if (timer >= criticaltime / 2 - 0.04f && timer < criticaltime / 2 + 0.04f && !testnote && !Long && !shakenote)
        {
            starting = false;
            shine.Astart();
            if (noseor == false)
            {
                da.Play();
            }
            overcheck = false;
            combo.UpdateCombo(1);
            manager.parfect++;
            combo.Scoreplus(Score);
            if (skillnumber == 4)
            {
                combo.Saisenplus(6);
            }
            if (skillnumber != 4)
            {
                combo.Saisenplus(3);
            }
            Effects[2].Play("ParfectEffect", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        if (timer >= criticaltime / 2 + 0.04f && timer < criticaltime / 2 + 0.15f && !testnote && !Long && !shakenote)
        {
            starting = false;
            shine.Astart();
            if (noseor == false)
            {
                da.Play();
            }
            overcheck = false;
            combo.UpdateCombo(1);
            manager.great++;
            combo.Scoreplus(Score / 2);
            if (skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            Effects[1].Play("Great", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }

        if (timer < criticaltime / 2 - 0.2f && !testnote && !Long && shakenote)
        {
            starting = false;
            combo.ComboCut();
            manager.miss += 1;
            if (skillnumber == 5)
            {
                combo.Saisenplus(-100);
            }
            overcheck = false;
            T.AllList.RemoveAt(0);
            collider.enabled = false;
            this.gameObject.SetActive(false);
        }
        if (timer >= criticaltime / 2 - 0.2f && timer < criticaltime / 2 - 0.1f && !testnote && !Long && shakenote)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            combo.ComboCut();
            // A shake of 0.3 on x and y for 0.5 s, repeated in every non-miss shake branch.
            iTween.ShakePosition(Camera, iTween.Hash(
                    "x", 0.3f,
                    "y", 0.3f,
                "time", 0.5f
                ));
            if (skillnumber != 4)
            {
                combo.Saisenplus(1);
            }
            manager.good++;
            combo.Scoreplus(Score / 5);
            Effects[0].Play("GoodEffect", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        if (timer >= criticaltime / 2 - 0.1f && timer < criticaltime / 2 - 0.04f && !testnote && !Long && shakenote)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            combo.UpdateCombo(1);
            if (skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            iTween.ShakePosition(Camera, iTween.Hash(
                    "x", 0.3f,
                    "y", 0.3f,
                "time", 0.5f
                ));
            manager.great += 1;
            combo.Scoreplus(Score / 2);
            Effects[1].Play("Great", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        if (timer >= criticaltime / 2 - 0.04f && timer < criticaltime / 2 + 0.04f && !testnote && !Long && shakenote)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            if (skillnumber == 4)
            {
                combo.Saisenplus(6);
            }
            if (skillnumber != 4)
            {
                combo.Saisenplus(3);
            }
            iTween.ShakePosition(Camera, iTween.Hash(
                    "x", 0.3f,
                    "y", 0.3f,
                "time", 0.5f
                ));
            combo.UpdateCombo(1);
            manager.parfect++;
            combo.Scoreplus(Score);
            Effects[2].Play("ParfectEffect", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
        if (timer >= criticaltime / 2 + 0.04f && timer < criticaltime / 2 + 0.15f && !testnote && !Long && shakenote)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            if (skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            iTween.ShakePosition(Camera, iTween.Hash(
                    "x", 0.3f,
                    "y", 0.3f,
                "time", 0.5f
                ));
            combo.UpdateCombo(1);
            manager.great += 1;
            combo.Scoreplus(Score / 2);
            Effects[1].Play("Great", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Slides have a single grade: input from centre − 0.05 to centre + 0.15 is a perfect. Input
    /// outside that window changes nothing and leaves the note to Update's timeout.
    /// </summary>
    public void Slide()
    {
        if (timer >= criticaltime / 2 - 0.05f && timer < criticaltime / 2 + 0.15f)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                sa.Play();
            }
            shine.Astart();
            combo.UpdateCombo(1);
            manager.parfect++;
            combo.Scoreplus(Score);
            if (skillnumber == 1)
            {
                combo.Saisenplus(6);
            }
            if (skillnumber == 4)
            {
                combo.Saisenplus(4);
            }
            if (skillnumber != 1 && skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            Effects[2].Play("ParfectEffect", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same grading as Slide with an earlier opening edge at centre − 0.15, so with criticaltime 2
    /// any input from 0.85 to 1.15 s counts.
    /// </summary>
    public void SlideT()
    {
        if (timer >= criticaltime / 2 - 0.15f && timer < criticaltime / 2 + 0.15f)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                sa.Play();
            }
            shine.Astart();
            combo.UpdateCombo(1);
            if (skillnumber == 1)
            {
                combo.Saisenplus(6);
            }
            if (skillnumber == 4)
            {
                combo.Saisenplus(4);
            }
            if (skillnumber != 1 && skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            manager.parfect++;
            combo.Scoreplus(Score);
            Effects[2].Play("ParfectEffect", 0, 0);
            T.AllList.RemoveAt(0);
            this.gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// Release of a held head with assist off: it counts a miss, hides the head and end marker and
    /// removes one list entry. A release while not holding, or with assist on, changes nothing.
    /// </summary>
    public void Out()
    {
        if (longnow && !assistor)
        {
            starting = false;
            overcheck = false;
            manager.miss += 1;
            if (skillnumber == 5)
            {
                combo.Saisenplus(-100);
            }

            this.gameObject.SetActive(false);
            Fincol.enabled = false;
            LongFin.SetActive(false);
            longnow = false;
            T.AllList.RemoveAt(0);
            combo.ComboCut();
        }
    }
    /// <summary>
    /// Grades a press on a long-note head with tap's windows, except that good keeps the combo. The
    /// head stays active and iTween.Stop freezes its tweens. longnow and nottap are set, so the
    /// timeout miss is skipped and the end marker scores later. No list entry is removed here, and
    /// a press before centre − 0.2 does nothing.
    /// </summary>
    public void Hold()
    {
        if (timer >= criticaltime / 2 - 0.2f && timer < criticaltime / 2 - 0.1f && Long)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            manager.good++;
            if (skillnumber != 4)
            {
                combo.Saisenplus(1);
            }
            combo.Scoreplus(Score / 5);
            combo.UpdateCombo(1);
            Effects[0].Play("GoodEffect", 0, 0);
            longnow = true;
            nottap = true;
            iTween.Stop(this.gameObject);
        }
        if (timer >= criticaltime / 2 - 0.1f && timer < criticaltime / 2 - 0.04f && Long)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            manager.great++;
            if (skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            combo.Scoreplus(Score / 2);
            combo.UpdateCombo(1);
            Effects[1].Play("Great", 0, 0);
            longnow = true;
            nottap = true;
            iTween.Stop(this.gameObject);
        }
        if (timer >= criticaltime / 2 - 0.04f && timer < criticaltime / 2 + 0.04f && Long)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            if (skillnumber == 4)
            {
                combo.Saisenplus(6);
            }
            if (skillnumber != 4)
            {
                combo.Saisenplus(3);
            }
            combo.UpdateCombo(1);
            combo.Scoreplus(Score);
            manager.parfect++;
            Effects[2].Play("ParfectEffect", 0, 0);
            longnow = true;
            nottap = true;
            iTween.Stop(this.gameObject);
        }
        if (timer >= criticaltime / 2 + 0.04f && timer < criticaltime / 2 + 0.15f && Long)
        {
            starting = false;
            overcheck = false;
            if (noseor == false)
            {
                da.Play();
            }
            shine.Astart();
            combo.UpdateCombo(1);
            manager.great++;
            combo.Scoreplus(Score / 2);
            if (skillnumber != 4)
            {
                combo.Saisenplus(2);
            }
            Effects[1].Play("Great", 0, 0);
            longnow = true;
            nottap = true;
            iTween.Stop(this.gameObject);
        }
    }
}
