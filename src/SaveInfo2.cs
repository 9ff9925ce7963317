/*
 * Serializable struct saving two float buff values and a start-reward flag.
 */
using System;
using UnityEngine;

[Serializable]
public struct SaveInfo2
{
    public float save_carbuff;
    public float save_housebuff;

    public bool save_StartReward;

}
