using UnityEngine;

/// <summary>
/// Values follow declaration order from 0, so new states belong at the end.
/// </summary>
public enum PlayerCarStatus
{
    Idle,          //在车的旁边，未上车
    OpenDoor,      //正在开门
    inCar,         //在车门口
    RollDoor,      //卷车门
    Sit,           //坐在副驾驶位置
    OutCar,        //开门下车
    CloseDoor,     //关车门
}
