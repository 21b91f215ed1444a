/*
 * Touch flips the Image object between active and inactive on each call and logs one message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour
{
public GameObject Image;

    public void Touch()
    {
        if(Image.activeSelf)
        {
            Image.SetActive(false);
        }
        else if(!Image.activeSelf)
        {
            Image.SetActive(true);
        }
        Debug.Log("a");
    }



}
