/*
 * Declares serializable enums shared by the control scripts: touch control states, constraint
 * axes, danger kinds, pickup kinds and world identifiers.
 */
using UnityEngine;

[System.Serializable]
public enum ControlState
{
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers,
}
[System.Serializable]
public enum ConstraintAxis
{
    X,
    Y,
    Z,
}
[System.Serializable]
public enum DangerType
{
    Hole,
    Slope,
    Curve,
    Generic,
}
[System.Serializable]
public enum PickupType
{
    Health,
    Coin,
}
[System.Serializable]
public enum Worlds
{
    South,
    West,
    North,
    East,
    oSpace,
    Tutorial,
}
