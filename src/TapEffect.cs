/*
 * While the left mouse button is held, emits one tap particle every 0.05 s at the pointer's world
 * position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TapEffect : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem tapEffect = null;

    [SerializeField]
    private Camera _camera = null;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Starting by name lets StopCoroutine with the same string stop it on release. A
            // second press before release starts another loop under the same name.
            StartCoroutine("Ploop");
        }
        if (Input.GetMouseButtonUp(0))
        {
            StopCoroutine("Ploop");
        }
    }

    public IEnumerator Ploop()
    {
        while (true)
        {
            // Adding the camera's forward vector times 10 gives the screen point a z of 10 when
            // the camera faces +z. ScreenToWorldPoint reads that z as the distance in front of the
            // camera.
            var pos = (_camera.ScreenToWorldPoint(Input.mousePosition + _camera.transform.forward * 10f));
            tapEffect.transform.position = pos;
            tapEffect.Emit(1);
            yield return new WaitForSeconds(0.05f);
        }
    }
}
