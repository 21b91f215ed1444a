/*
 * Spawns one copy of effect as a child of this object on each effectGO call.
 */
using UnityEngine;

public class TapeffectAll : MonoBehaviour
{
    public GameObject effect;

    public void effectGO()
    {
        Instantiate(effect, gameObject.transform);
    }
}
