/*
 * Lookup table whose row Name values act as PlayerPrefs keys for unlock checks. A stored value of
 * 1 under a key means unlocked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary> 項目とステータスを管理する「StatusParamSheet.asset」用のクラス. </summary>
public class Entity_Sheet3 : ScriptableObject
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
        /// <summary>
        /// Used as a PlayerPrefs key; the value stored under it is compared with 1.
        /// </summary>
        public string Name;
        public int tate;
        public int yoko;
        public string Jname;
    }

    /// <summary>シートリスト.</summary>
    public List<Sheet> sheets = new List<Sheet>();
}
