using UnityEngine;

public class Resultmove : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; Start and Update here are empty.
    /// </summary>
    public GameObject[] objs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
