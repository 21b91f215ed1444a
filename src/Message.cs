using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial's message panel. Manager shows the panel and calls SetMessagePanel at each step. A
/// tap while the panel shows hides it and advances tutorialstep, which Manager's coroutine waits on.
/// </summary>
public class Message : MonoBehaviour
{
    [SerializeField]
    private Text text;
    [SerializeField]
    private GameObject panel;
    [SerializeField]
    private Manager manager;

    public void SetMessagePanel(string message)
    {
        text.text = message;
    }

    void Update()
    {
        if (panel.activeSelf && Input.GetMouseButtonDown(0))
        {
            panel.SetActive(false);
            manager.tutorialstep++;
        }
    }
}
