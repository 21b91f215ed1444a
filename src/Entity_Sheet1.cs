/*
 * Serializable chart data held as a ScriptableObject asset: a list of named sheets, each holding
 * rows of Param. Select and TimingSceneManager load it with Resources.Load("Charts"), and Select
 * reads only the OK field of the first row of the sheet picked by song index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音楽用ScriptableObject.
/// </summary> 
public class Entity_Sheet1 : ScriptableObject
{
    [System.Serializable]
    public class Sheet
    {
        public string name = string.Empty;
        public List<Param> list = new List<Param>();
    }

    [System.Serializable]
    public class Param
    {
        public int Next;
        public string Name;
        public float BPM;
        public float Offset;
        public int Tap1;
        public int Tap2;
        public int Tap3;
        public int Tap4;
        public int Slide1;
        public int Slide2;
        public int Slide3;
        public int Slide4;
        public int Long1;
        public int Long2;
        public int Long3;
        public int Long4;
        /// <summary>
        /// Select hides the Easy button when this is 0 in row 0 of the song's sheet and shows it
        /// for any other value.
        /// </summary>
        public int OK;
    }

    public List<Sheet> sheets = new List<Sheet>();
}
