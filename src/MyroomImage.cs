/*
 * Wanders a character image around the room and reacts to taps. randomMove picks a target and
 * flips to face it, stay pauses, and randomMovego walks there and calls randomMove again. The rot
 * and tapor flags block taps during a flip or an ongoing tap reaction.
 */
using UnityEngine;
using UnityEngine.UI;
public class MyroomImage : MonoBehaviour
{
    public float x,y;
    public Entity_Sheet3 database;
    public RectTransform rect;
    public Camera camera;
    public Vector3 result;
    public Sprite[] face;
    public Image thisimage;
    public Sprite main;
    public bool rot,tapor;
    private string charakey = "chara";
    public Vector3 v;
    // Start is called before the first frame update
    void Start()
    {
        randomMove();
        // Each path is Image/ plus the saved character index plus a digit: 0 is the resting sprite
        // and 1 to 4 are tap faces, so face needs at least four slots.
        thisimage.sprite = Resources.Load("Image/"+PlayerPrefs.GetInt(charakey,0).ToString()+"0",typeof(Sprite)) as Sprite;
            main = Resources.Load("Image/"+PlayerPrefs.GetInt(charakey,0).ToString()+"0",typeof(Sprite)) as Sprite;
            face[0] = Resources.Load("Image/"+PlayerPrefs.GetInt(charakey,0).ToString()+"1",typeof(Sprite)) as Sprite;
            face[1] = Resources.Load("Image/"+PlayerPrefs.GetInt(charakey,0).ToString()+"2",typeof(Sprite)) as Sprite;
            face[2] = Resources.Load("Image/"+PlayerPrefs.GetInt(charakey,0).ToString()+"3",typeof(Sprite)) as Sprite;
            face[3] = Resources.Load("Image/"+PlayerPrefs.GetInt(charakey,0).ToString()+"4",typeof(Sprite)) as Sprite;
    }
    void randomMove(){
        x=Random.Range(-4f,4f);
        y=Random.Range(-2f,-1f);
        // Round-trips the rect position through screen space to get its current world point in
        // result.
        Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(camera,rect.position);
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rect,screenPoint,camera,out result);
        if(x>result.x){
            rot=true;
            // A target at larger x mirrors the image to scale x -1; iTween then calls stay when
            // the 0.5 s tween ends.
            iTween.ScaleTo(gameObject,iTween.Hash("x",-1,"time",0.5f,"easetype", iTween.EaseType.easeInOutQuad,"oncomplete","stay","oncompletetarget",gameObject));
            
        }
        if(x<result.x){
            rot=true;
            iTween.ScaleTo(gameObject,iTween.Hash("x",1,"time",0.5f,"easetype", iTween.EaseType.easeInOutQuad,"oncomplete","stay","oncompletetarget",gameObject));
            
        }
        if(x==result.x){
            stay();
            
        }
    }
    void stay(){
        tapor=false;
        rot=false;
        thisimage.sprite = main;
        iTween.Stop(gameObject);
        // Integer Random.Range excludes its max, so this delay is always 1 s.
        Invoke("randomMovego",Random.Range(1,2));
    }
    void randomMovego(){
        // The integer overload again gives a walk of 2 or 3 s.
        iTween.MoveTo(gameObject, iTween.Hash("x",x,"y",y,"time",Random.Range(2,4),"easetype", iTween.EaseType.linear,
        "oncomplete","randomMove","oncompletetarget",gameObject));
    }
    public void tap(){
        if(!rot && !tapor){
        iTween.Stop(gameObject);
        CancelInvoke("stay");
        CancelInvoke("randomMovego");
        CancelInvoke("randomMove");
        int rand = Random.Range(0,face.Length);
        thisimage.sprite=face[rand];
        // Bobs 0.2 up and back every 0.1 s until stay stops all tweens 0.3 s later and restores
        // main.
        iTween.MoveTo(gameObject, iTween.Hash("y",gameObject.transform.position.y+0.2f,"time",0.1f,"easetype", iTween.EaseType.linear,"looptype","pingpong"));
        Invoke("stay",0.3f);
        tapor=true;
        }
    }
}
