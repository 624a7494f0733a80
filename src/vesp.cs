using UnityEngine;

// Public enum to select the area of the screen for a TouchPoint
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
    BottomRight
}

// Structs we'll use to get the closest object
struct casthit
{
    public int index;
    public float distance;
    public string name;
}
