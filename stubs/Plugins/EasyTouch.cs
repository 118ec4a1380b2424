// Stand-in for the EasyTouch plug-in's virtual joystick and button. They draw nothing; the host's
// `stick` and `fire` commands set JoystickAxis and buttonState.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public Vector2 JoystickAxis;
}

public class EasyButton : MonoBehaviour
{
	public enum ButtonState { Down, Press, Up, None }

	public ButtonState buttonState = ButtonState.None;
}
