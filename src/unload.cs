/*
 * On scene start, asks Unity to unload assets that are no longer referenced.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class unload : MonoBehaviour
{
    private void Start()
    {
        Resources.UnloadUnusedAssets();
    }
}
