/*
 * Shows a reward pop-up. Do, Do2 and Do3 each set the two caption texts, spin an image or prefab
 * in, and schedule next after 4 s. next shrinks this object and parent to zero over 0.5 s and
 * restores the audio volume. When parent's tween completes, iTween calls fin here, which hands
 * control to chara.ystart.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardeffect : MonoBehaviour
{
    GameObject image;
    public GameObject parent;
    public Chara chara;
    public Text text;
    public Text text2;
    GameObject note;
    public AudioSource audio;
    public Entity_Sheet3 database;
    string skinkey = "skin";

    public void Do(int a)
    {
        // A full 1280x720 frame, centred, for an illustration; Do2 uses a 200x200 icon placed
        // slightly lower instead.
        this.gameObject.GetComponent<RectTransform>().sizeDelta= new Vector2(1280, 720);
        this.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0f, 0);
        iTween.ScaleTo(this.gameObject, iTween.Hash(
                    "x", 1,
                    "y", 1,
                    "time", 1.0f,
                    "easetype", iTween.EaseType.easeInQuint
                ));
        // 2880 degrees is eight full turns in 1 s.
        iTween.RotateTo(this.gameObject, iTween.Hash(
                     "z",2880,
                     "time", 1.0f,
                     "easetype", iTween.EaseType.linear
                 ));
        text.text = "新たなイラストを入手！";
        text2.text = "入手したイラストは\nマイルーム→コレクションで確認できます";
        // The sprite path comes from the Name of row a in sheets[2]; a missing resource leaves a
        // null sprite.
        this.gameObject.GetComponent<Image>().sprite = Resources.Load("RewardImage/"+database.sheets[2].list[a].Name, typeof(Sprite)) as Sprite;
        Invoke("next", 4f);
    }
    public void Do2(string a)
    {
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        this.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0f, -25);
        iTween.ScaleTo(this.gameObject, iTween.Hash(
                    "x", 1,
                    "y", 1,
                    "time", 1.0f,
                    "easetype", iTween.EaseType.easeInQuint
                ));
        iTween.RotateTo(this.gameObject, iTween.Hash(
                     "z", 2880,
                     "time", 1.0f,
                     "easetype", iTween.EaseType.linear
                 ));
        text.text = "新たな楽曲を入手！";
        text2.text = a;
        this.gameObject.GetComponent<Image>().sprite = Resources.Load("RewardImage/music", typeof(Sprite)) as Sprite;
        Invoke("next", 4f);
    }
    public void Do3(int a)
    {
        // Instantiates the prefab NoteSkin/ followed by a, and destroys it after 4 s, the moment
        // next starts shrinking this object.
        note = Instantiate(Resources.Load("NoteSkin/"+a, typeof(GameObject)) as GameObject);
        Destroy(note, 4f);
        iTween.ScaleTo(note, iTween.Hash(
                                        "x", 1.5f,
                                        "y", 0.25f,
                     "time", 1.0f,
                     "easetype", iTween.EaseType.easeInQuint
                 ));
        iTween.RotateTo(note, iTween.Hash(
                     "z", 2880,
                     "time", 1.0f,
                     "easetype", iTween.EaseType.linear
                 ));
        text.text ="新たなノーツスキンを入手！";
        text2.text = "マイルーム→詳細設定から\nノーツスキンを変更することができます";
        Invoke("next", 4f);
    }
    public void next()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash(
                    "x", 0,
                    "y", 0,
                    "time", 0.5f,
                    "easetype", iTween.EaseType.linear
                ));
        // oncompletetarget sends the oncomplete message to this object, since fin is defined here
        // rather than on parent.
        iTween.ScaleTo(parent, iTween.Hash(
                    "x", 0,
                    "y", 0,
                    "time", 0.5f,
                    "easetype", iTween.EaseType.linear,
                    "oncomplete", "fin",
                    "oncompletetarget", this.gameObject
                ));
        // Sets the audio volume back to full, 1.
        audio.volume = 1;
    }
    public void fin()
    {
        chara.ystart();
    }
}
