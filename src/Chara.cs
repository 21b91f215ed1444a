using UnityEngine;

/// <summary>
/// The character behind the reward pop-ups. rewardeffect.fin calls ystart once a pop-up is gone.
/// </summary>
public class Chara : MonoBehaviour
{
    public void ystart()
    {
        // Bobs 0.15 units above the current height, looping back and forth.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", this.gameObject.transform.position.y + 0.15f, "time", 0.5f, "easetype", iTween.EaseType.spring, "looptype", "pingpong"));
    }
}
