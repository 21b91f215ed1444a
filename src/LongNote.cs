/*
 * Each frame redraws a two-point line from this object to NoteFin, so it follows both.
 */
using UnityEngine;

public class LongNote : MonoBehaviour {
    public LineRenderer line;

    public GameObject NoteFin;

     void Update()
    {
        line.SetPosition(0, this.gameObject.transform.position);
        line.SetPosition(1, NoteFin.transform.position);

    }

}
