/*
 * Scene navigation for buttons. The direct methods load a scene at once. The others start reverse
 * animations on move1 and move2 and load their scene 2 s later through Invoke, so the transition
 * can play. Titlemove picks the first destination from the tutorial PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public Move move1;
    public Move move2;
    /// <summary>
    /// Stays false until check runs 1 s after Start, so Titlemove ignores presses during the first
    /// second.
    /// </summary>
    bool a;
    public GameObject panel;
    public bool tapor;

    public void Start()
    {
        Invoke("check",1f);
    }

    public void Select()
    {
        SceneManager.LoadScene("Select");
    }

    public void Timing()
    {
        SceneManager.LoadScene("Timing");
    }

    public void Setting()
    {
        SceneManager.LoadScene("Setting");
    }
    public void Speed()
    {
        SceneManager.LoadScene("Speed");
    }

    public void Farm()
    {
        SceneManager.LoadScene("Farm");
    }

    public void Story()
    {
        Invoke("Storyact", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void Storyact()
    {
        SceneManager.LoadScene("Story");
    }

    public void Farm2()
    {
        Invoke("Farm2act", 2f);
        // Marks the tutorial as done, so later Titlemove calls go to Farm instead of Timing.
        if (PlayerPrefs.GetInt("tutorial", 0) == 0)
        {
            PlayerPrefs.SetInt("tutorial", 1);
            PlayerPrefs.Save();
        }
        move1.reverce2();
        move2.reverce();
    }
    void Farm2act()
    {
        SceneManager.LoadScene("Farm");
    }
    public void resetbotton()
    {
        // Wipes every saved key, including tutorial, so the next Titlemove sends the player to
        // Timing again.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }


    public void Colection()
    {
        Invoke("Colectionact", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void Colectionact()
    {
        SceneManager.LoadScene("Colection");
    }

    public void Chara()
    {
        Invoke("Charaact", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void Charaact()
    {
        SceneManager.LoadScene("Chara");
    }


    public void Titlemove()
    {
        // With tutorial 0 it loads Timing at once without the transition; with 1 it goes through
        // Farm2's delayed transition. Any other value does nothing.
        if(a && PlayerPrefs.GetInt("tutorial", 0) == 0)
        {
            timingact();
        }else if(a && PlayerPrefs.GetInt("tutorial", 0) == 1)
        {
            Farm2();
        }
        
    }


    void check()
    {
        a = true;
    }

    public void timing()
    {
        Invoke("timingact", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void timingact()
    {
        SceneManager.LoadScene("Timing");
    }

    public void Note()
    {
        Invoke("Noteact", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void Noteact()
    {
        SceneManager.LoadScene("Note");
    }

    public void Select2()
    {
        Invoke("Selectact", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void Selectact()
    {
        SceneManager.LoadScene("Select");
    }

    public void Setting2()
    {
        Invoke("Setting2act", 2f);
        move1.reverce2();
        move2.reverce();
    }
    void Setting2act()
    {
        SceneManager.LoadScene("Setting");
    }

    /// <summary>
    /// skip shows the panel and sets tapor; close undoes both.
    /// </summary>
    public void skip()
    {
        panel.SetActive(true);
        tapor = true;
    }
    public void close()
    {
        panel.SetActive(false);
        tapor = false;
    }
}
