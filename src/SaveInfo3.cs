using System;
using UnityEngine;

/// <summary>
/// A new instance has save_ResetReward set to false.
/// </summary>
[Serializable]
public struct SaveInfo3
{ // 1시간 리셋시 보상을 받았을 경우 에만 사용.
    public bool save_ResetReward;
}
