/*
 * Small public actions on one object: destroy or hide it, play the assigned music source, or fade
 * the Image. FadeOut tweens a value from 1 to 0 over 0.2 s, and SetValue applies each step as the
 * alpha of white.
 */
using UnityEngine;
using UnityEngine.UI;
public class Dest : MonoBehaviour
{
    public AudioSource music;
    public Image image;
    public void Destroyer()
    {
        Destroy(this.gameObject);
    }

    public void SetFalse()
    {
        this.gameObject.SetActive(false);
    }
    public void Music()
    {
        music.Play();
    }
    public void FadeOut()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1.0f, "to", 0.0f,"time",0.2f,"onupdate","SetValue"));
    }
    void SetValue(float alpha)
    {
        image.color = new Color(1f, 1f, 1f, alpha);
    }
}
