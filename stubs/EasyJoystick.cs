// Stand-in for the EasyJoystick touch joystick (outside code that no package serves): the host holds the
// stick at an axis, which sends the move event each frame, and lets it go, which sends the end event once.
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public static event Action<MovingJoystick> On_JoystickMove;
    public static event Action<MovingJoystick> On_JoystickMoveEnd;

    Vector2? held;
    bool released;

    public void Hold(Vector2 axis) => held = axis;

    public void Release()
    {
        released = held != null;
        held = null;
    }

    void Update()
    {
        if (held is Vector2 axis) On_JoystickMove?.Invoke(new MovingJoystick { joystickAxis = axis });
        else if (released)
        {
            released = false;
            On_JoystickMoveEnd?.Invoke(new MovingJoystick());
        }
    }
}

public class MovingJoystick
{
    public Vector2 joystickAxis;

    /// <summary>The stick's angle from straight up, right positive: up 0, right 90, down 180, left -90.</summary>
    public float Axis2Angle(bool inDegree)
    {
        float radians = MathF.Atan2(joystickAxis.x, joystickAxis.y);
        return inDegree ? radians * 180 / MathF.PI : radians;
    }
}
