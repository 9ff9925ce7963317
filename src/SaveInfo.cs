/*
 * Serializable value type holding one saved game snapshot: money and other amounts, twenty-six
 * numbered int slots, house settings, first-run and sound flags, toy, food and clean ids with
 * counters and in-use flags, and an ad count and timer. It has no logic; as a struct it is copied
 * on assignment, so edits to a copy never reach the original.
 */
using UnityEngine;

/// <summary>
/// BinaryFormatter stores each field under its name. Renaming a field drops its
/// value from existing saves.
/// </summary>
[System.Serializable]
public struct SaveInfo
{
    public long save_Money;
    public float save_Cash;
    public float save_Hair;
    public float save_Time;

    /// <summary>
    /// Twenty-six separately named int fields rather than an array; adding a slot means adding
    /// another named field.
    /// </summary>
    public int save_catUSe_01;
    public int save_catUSe_02;
    public int save_catUSe_03;
    public int save_catUSe_04;
    public int save_catUSe_05;
    public int save_catUSe_06;
    public int save_catUSe_07;
    public int save_catUSe_08;
    public int save_catUSe_09;
    public int save_catUSe_10;
    public int save_catUSe_11;
    public int save_catUSe_12;
    public int save_catUSe_13;
    public int save_catUSe_14;
    public int save_catUSe_15;
    public int save_catUSe_16;
    public int save_catUSe_17;
    public int save_catUSe_18;
    public int save_catUSe_19;
    public int save_catUSe_20;
    public int save_catUSe_21;
    public int save_catUSe_22;
    public int save_catUSe_23;
    public int save_catUSe_24;
    public int save_catUSe_25;
    public int save_catUSe_26;

    public float save_houseHair;
    public int save_houseBgnum;
    public int save_hairCount;
    public int save_buff;
    public bool save_gameFirstChk;
    public bool save_sound;

    public int save_ToyId;
    public int save_FoodId;
    public int save_CleanId;
    public float save_ToyCount;
    public float save_FoodCount;
    public float save_CleanCount;
    public bool save_toyIng;
    public bool save_foodIng;
    public bool save_cleanIng;

    public int save_AdsCount;
    public float save_AdsTimer;
}
