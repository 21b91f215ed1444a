/*
 * Slides its object with bouncing iTween moves: into (x, y) on Start, out to (4.45, 0) or (-4.45,
 * 0) through reverce and reverce2, and back through removeact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Move : MonoBehaviour
{
    public float x;
    public float y;
    public float time;
    public float destrtime;
    void Start()
    {
        // Overrides any inspector value, so every move lasts 0.75 s.
        time=0.75f;
        iTween.MoveTo(gameObject, iTween.Hash("x",x,"y",y,"time",time,"easetype", iTween.EaseType.easeOutBounce));
        
    }
    public void reverce(){
        iTween.MoveTo(gameObject, iTween.Hash("x",4.45,"y",0,"time",time,"easetype", iTween.EaseType.easeOutBounce));
    }
    public void reverce2(){
        iTween.MoveTo(gameObject, iTween.Hash("x",-4.45,"y",0,"time",time,"easetype", iTween.EaseType.easeOutBounce));
    }
    public void removeact(){
        iTween.MoveTo(gameObject, iTween.Hash("x",x,"y",y,"time",time,"easetype", iTween.EaseType.easeOutBounce));
    }
    
}
