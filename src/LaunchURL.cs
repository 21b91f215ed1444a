/*
 * Opens the address in URL when urlLinkOrWeb is invoked.
 */
using UnityEngine;

public class LaunchURL : MonoBehaviour
{
    public string URL;

    public void urlLinkOrWeb(){
        Application.OpenURL(URL);
    }
}
