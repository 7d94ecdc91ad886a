// Stand-in for the NGUI widgets the scripts use (UILabel, UISprite, UISlider, UITexture) and UICamera's
// control-scheme events: the widgets keep what they are told so that hosts and tests can read it.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Font trueTypeFont;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public static ControlScheme currentScheme = ControlScheme.Touch;
	public static Action onSchemeChange;

	// Nothing hovers on a touch screen.
	public static bool IsHighlighted(GameObject go) { return false; }

	internal static void Reset() { currentScheme = ControlScheme.Touch; onSchemeChange = null; }
}
