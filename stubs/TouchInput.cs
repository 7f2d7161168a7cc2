// Stand-in for the outside touch-input assets: the on-screen Joystick and the SimpleTouchController
// pad. A drag's pointer offset from the centre, over the radius, clamped to length 1; zero on release.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 center;
    public float radius = 1;
    Vector2 input;

    public float Horizontal => input.x;
    public float Vertical => input.y;

    public void Drag(Vector2 pointer)
    {
        input = (pointer - center) / radius;
        if (input.magnitude > 1) input = input / input.magnitude;
    }

    public void Release() => input = Vector2.zero;
}

public class SimpleTouchController : Joystick
{
    public Vector2 GetTouchPosition => new Vector2(Horizontal, Vertical);
}
