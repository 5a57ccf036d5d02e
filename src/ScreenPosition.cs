/*
 * Nine anchors, upper row first, each left to right: value / 3 gives the row.
 */
using UnityEngine;

public enum ScreenPosition
{
    UpperLeft,
    UpperMiddle,
    UpperRight,
    Left,
    Middle,
    Right,
    LowerLeft,
    LowerMiddle,
    LowerRight
}
