/*
 * Declares a record of an index, distance and name, plus nine screen touch positions.
 */
using UnityEngine;

internal struct casthit
{
    public int index;
    public float distance;
    public string name;
}

/// <summary>
/// Touch position
/// </summary>
public enum TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight,
}
