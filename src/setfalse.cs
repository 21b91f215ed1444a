/*
 * tofalse deactivates the object this script is attached to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class setfalse : MonoBehaviour
{
    public void tofalse()
    {
        gameObject.SetActive(false);
    }
}
