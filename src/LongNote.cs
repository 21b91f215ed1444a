using UnityEngine;

public class LongNote : MonoBehaviour {
    public LineRenderer line;

    public GameObject NoteFin;

     void Update()
    {
        // Runs every frame so the line keeps joining this note to NoteFin while both move.
        line.SetPosition(0, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z));
        line.SetPosition(1, new Vector3(NoteFin.transform.position.x, NoteFin.transform.position.y, NoteFin.transform.position.z));

    }

}
