/*
 * Draws a demo menu with immediate-mode GUI that switches the joystick and rotation modes of
 * FPTouchControllerNGUI through its static setters, and can load the Menu scene. OnGUI runs
 * several times a frame, so the open or closed state of each panel is kept in a field.
 */
using UnityEngine;

public class GUISettings_NGUI : MonoBehaviour
{
    bool isOpenWindowJoystick = false;
    bool isOpenWindowRotation = false;

    void OnGUI()
    {
        #region Joystick
        // Each press flips the flag, and the joystick choices stay visible on later OnGUI calls
        // until it is pressed again.
        if (GUI.Button(new Rect(0, 0, 100, 50), "Joystick"))
        {
            isOpenWindowJoystick = !isOpenWindowJoystick;
        }

        if (isOpenWindowJoystick)
        {
            // The choice buttons stack 50 pixels apart below the toggle. The acceleration button
            // is wider to fit its label.
            if (GUI.Button(new Rect(0, 55, 150, 50), "Dynamic Joystick"))
            {
                FPTouchControllerNGUI.SetJoystickType(FPTouchControllerNGUI.JoystickEnum.Dynamic);
            }

            if (GUI.Button(new Rect(0, 105, 150, 50), "Static Joystick"))
            {
                FPTouchControllerNGUI.SetJoystickType(FPTouchControllerNGUI.JoystickEnum.Static);
            }

            if (GUI.Button(new Rect(0, 155, 200, 50), "Acceleration (Only Mobile)"))
            {
                FPTouchControllerNGUI.SetJoystickType(FPTouchControllerNGUI.JoystickEnum.Acceleration);
            }
        }
        #endregion

        #region Rotation
        // The rotation panel is placed from Screen.width on every call, so it stays at the right
        // edge if the resolution changes.
        if (GUI.Button(new Rect(Screen.width - 100, 0, 100, 50), "Rotation"))
        {
            isOpenWindowRotation = !isOpenWindowRotation;
        }

        if (isOpenWindowRotation)
        {
            if (GUI.Button(new Rect(Screen.width - 150, 55, 150, 50), "Classic"))
            {
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Classic);
            }

            if (GUI.Button(new Rect(Screen.width - 150, 105, 150, 50), "Joystick"))
            {
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Joystick);
            }

            if (GUI.Button(new Rect(Screen.width - 200, 155, 200, 50), "Acceleration (Only Mobile)"))
            {
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Acceleration);
            }

            if (GUI.Button(new Rect(Screen.width - 200, 205, 200, 50), "Gyroscope (Only Mobile)"))
            {
                FPTouchControllerNGUI.SetRotationType(FPTouchControllerNGUI.RotationEnum.Gyroscope);
            }
        }
        #endregion

        // The button's left edge, not its centre, is at half the screen width.
        if (GUI.Button(new Rect(Screen.width / 2, 0, 100, 50), "Menu"))
        {
            Application.LoadLevel("Menu");
        }
    }
}
