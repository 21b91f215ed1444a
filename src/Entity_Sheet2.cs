/*
 * Hard-difficulty chart data with the same layout as Entity_Sheet1. Select loads it with
 * Resources.Load("Hard") and indexes its sheets by the same song index as the Easy charts. That
 * means sheet n here and sheet n in the Easy asset must describe the same song.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary> Hard譜面のデータ用のクラス. </summary>
public class Entity_Sheet2 : ScriptableObject
{
    /// <summary>シートごとのリスト.</summary>
    [Serializable]
    public class Sheet
    {
        public string name = string.Empty;
        public List<Param> list = new List<Param>();
    }

    /// <summary>パラメータ.</summary>
    [Serializable]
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
        /// Select hides the Hard button when this is 0 in row 0 of the song's sheet and shows it
        /// for any other value.
        /// </summary>
        public int OK;
    }

    /// <summary>シートリスト.</summary>
    public List<Sheet> sheets = new List<Sheet>();
}
