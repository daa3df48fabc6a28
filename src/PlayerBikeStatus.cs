using UnityEngine;

/// <summary>
/// Values follow declaration order from 0, so new states belong at the end.
/// </summary>
public enum PlayerBikeStatus
{
    Idle,           //在自己旁边，未骑乘
    GettingOn,      //骑上车辆动画
    Sit,             //已骑乘
    GettingOff        //下车动画
}
