using UnityEngine;

/// <summary>
/// The full-combo character. Manager.GameEnd calls effect on a full combo and waits 4 s for it
/// before the panels move.
/// </summary>
public class fullcombochara : MonoBehaviour
{
    public void effect()
    {
        this.gameObject.SetActive(true);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.spring));
    }
}
