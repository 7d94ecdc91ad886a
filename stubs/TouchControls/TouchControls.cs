// Stand-in for the touch-control asset (FPTouchControllerNGUI, bTouchButtonGUITexture, bTouchButtonGUITextureExample):
// only the members the demo scripts set, keeping the values.
using UnityEngine;

public class FPTouchControllerNGUI : MonoBehaviour
{
	public enum JoystickEnum { Dynamic, Static, Acceleration }
	public enum RotationEnum { Classic, Joystick, Acceleration, Gyroscope }

	public static JoystickEnum joystickType;
	public static RotationEnum rotationType;

	public static void SetJoystickType(JoystickEnum type) { joystickType = type; }
	public static void SetRotationType(RotationEnum type) { rotationType = type; }
}

public class bTouchButtonGUITexture : MonoBehaviour
{
	public bool PressedColorOnlyInState;
}

public class bTouchButtonGUITextureExample : MonoBehaviour
{
	public bool StateMode;
}
