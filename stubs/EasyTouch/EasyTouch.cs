// Replacement of the EasyTouch library: the touch and joystick events that the scripts subscribe to; the touch screen (the example) raises them.
using UnityEngine;

public class Gesture
{
    public Vector2 deltaPosition;
}

public static class EasyTouch
{
    public delegate void TouchDownHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);

    public static TouchDownHandler On_TouchDown;
    public static TouchUpHandler On_TouchUp;
}

public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}

public static class EasyJoystick
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickMoveEndHandler(MovingJoystick move);

    public static JoystickMoveHandler On_JoystickMove;
    public static JoystickMoveEndHandler On_JoystickMoveEnd;
}
