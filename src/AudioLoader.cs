/*
 * Loads two sounds through AudioCenter at start and keeps their ids in static fields.
 */
using UnityEngine;

public class AudioLoader : MonoBehaviour
{
    public static int DaSoundId;
    public static int SaSoundId;


    private void Start()
    {
        DaSoundId = AudioCenter.loadSound("Da");
        SaSoundId = AudioCenter.loadSound("Sa");
    }
}
