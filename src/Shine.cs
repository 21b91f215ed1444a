/*
 * Restarts the lane "shine" animation chosen by or: 0 plays on L, 1 on ML, 2 on MR and 3 on R.
 * Other values play nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public class Shine : MonoBehaviour
{
    public int or;
    public Animator L;
    public Animator ML;
    public Animator MR;
    public Animator R;
    public void Astart()
    {

        if (or == 0)
        {
            // Play with layer 0 and normalized time 0 restarts the state from its first frame,
            // even if it is already playing.
            L.Play("ShineL", 0, 0);
        }
        if (or == 1)
        {
            ML.Play("ShineML", 0, 0);
        }
        if (or == 2)
        {
            MR.Play("ShineMR", 0, 0);
        }
        if (or == 3)
        {
            R.Play("ShineR", 0, 0);
        }
    }
}
