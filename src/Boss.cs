/*
 * Plays a character reveal. Start picks the stage's sprites from PlayerPrefs. appear slides the
 * character in, and iTween callbacks then chain next and fin. fin shows the result text, the
 * buttons and a looping bob.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss : MonoBehaviour
{
    public Entity_Sheet3 database;
    public Image image;
    public GameObject[] text;
    public Text textsita;
    public Image back;
    int n;
    public GameObject[] bottan;

    string stagekey = "stage";

    public void Start()
    {
        // The sprite path is the stage number plus a trailing 0, so stage 3 loads Image/30; the
        // stage defaults to 1.
        this.gameObject.GetComponent<Image>().sprite = Resources.Load("Image/" + PlayerPrefs.GetInt(stagekey, 1).ToString() + "0", typeof(Sprite)) as Sprite;

        back.GetComponent<Image>().sprite = Resources.Load("BackGround/" + PlayerPrefs.GetInt(stagekey, 1).ToString(), typeof(Sprite)) as Sprite;
    }

    public void appear(int a)
    {
        // n must be set here before fin reads it to pick the name row.
        n = a;
        // The oncomplete values are method names, so renaming next or fin breaks the chain.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.spring, "oncomplete", "next", "oncompletetarget", this.gameObject));
    }
    private void next()
    {
        // 1440 degrees is four full turns about the y axis.
        iTween.RotateTo(this.gameObject, iTween.Hash("y", 1440, "time", 0.5f, "easetype", iTween.EaseType.spring, "oncomplete", "fin", "oncompletetarget", this.gameObject));
    }

    private void fin()
    {
        this.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        back.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);

        FadeOut();

        text[0].SetActive(true);
        text[1].SetActive(true);
        // Uses the previous stage with a trailing 4, so stage 3 gives Image/24.
        this.gameObject.GetComponent<Image>().sprite = Resources.Load("Image/" + (PlayerPrefs.GetInt(stagekey, 1) - 1).ToString() + "4", typeof(Sprite)) as Sprite;
        textsita.text = database.sheets[1].list[n].Jname.ToString() + "が仲間になった！";

        bottan[0].SetActive(true);
        bottan[1].SetActive(true);

        charamove();
    }

    private void charamove()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", this.gameObject.transform.position.y + 0.15f, "time", 0.5f, "easetype", iTween.EaseType.spring, "looptype", "pingpong"));
    }

    private void FadeOut()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.2f, "onupdate", "SetValue"));
    }
    void SetValue(float alpha)
    {
        image.color = new Color(1, 1, 1, alpha);
    }
}
