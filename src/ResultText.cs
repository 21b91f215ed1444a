/*
 * Fills the result screen once on Start. components[9] gets a letter rank and colour from the
 * clamped score, and slots 0 to 2 get the song names from Select. Slots 3 to 8 get combo, score
 * and judgement counts. Back slides the two Move panels off opposite sides and then loads Select.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ResultText : MonoBehaviour
{
    public Text[] components;
    public string[] texts;
    public int[] ints;
    public ComboCount Combo;
    public Manager manager;
    private string rank;
    public Move[] move;
    void Start()
    {
        // The upper bounds below read the raw Combo.Score, so a raw value over 1,000,000 ranks SS
        // only. For example, 955,000 matches only the A band of 950,000 to 979,999.
        int score = Mathf.Clamp(Combo.Score,0,1000000);
        if(score==1000000){
            components[9].text = "SS";
            components[9].color=new Color(1,1,0,1);
        }
        if(score >= 980000 && Combo.Score<1000000){
            components[9].text = "S";
            components[9].color=new Color(0.8f,0.8f,0.8f,1);
        }
         if(score >= 950000 && Combo.Score<980000){
            components[9].text = "A";
            components[9].color=new Color(1,0.55f,0.7f,1);
        }
         if(score >= 900000 && Combo.Score<950000){
            components[9].text = "B";
            components[9].color=new Color(0.35f,0.85f,1,1);
        }
         if(score >= 800000 && Combo.Score<900000){
            components[9].text = "C";
            components[9].color=new Color(0.65f,0.35f,1,1);
        }
        if(score < 800000){
            components[9].text = "D";
            components[9].color=new Color(0.16f,0.16f,0.16f,1);
        }
        components[0].text = Select.names;
        components[1].text = Select.names1;
        components[2].text = Select.names2;
        components[3].text = "Max Chain:"+Combo.maxcombo.ToString();
        components[4].text = "Score:"+score.ToString();
        components[5].text = "Parfect:"+manager.parfect.ToString();
        components[6].text = "Great:"+manager.great.ToString();
        components[7].text = "Good:"+manager.good.ToString();
        components[8].text = "Miss:"+manager.miss.ToString();
    }
    public void Back(){
        // Waits 2 s so the 0.75 s exit tweens finish before the scene changes.
        Invoke("loadback",2);
        move[0].reverce2();
        move[1].reverce();
    }
    public void loadback(){
        SceneManager.LoadScene("Select");
    }
}
