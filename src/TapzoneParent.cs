/*
 * Holds the public bool array tapor, which is set in the Inspector or by other scripts.
 */
using UnityEngine;

public class TapzoneParent : MonoBehaviour
{
    public bool[] tapor;
}
