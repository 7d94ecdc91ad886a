/*
 * Toggles target on or off to match UICamera's current control scheme, with one flag per scheme
 * deciding whether target is visible under it.
 */
using UnityEngine;

/// <summary>
/// Easy way of showing or hiding the controller instruction panel on screen.
/// </summary>

public class UIShowControlScheme : MonoBehaviour
{
	public GameObject target;
	public bool mouse = false;
	public bool touch = false;
	public bool controller = true;

	/// <summary>
	/// OnScheme also runs once on enable, so target already matches the active scheme before any
	/// change event fires.
	/// </summary>
	void OnEnable () { UICamera.onSchemeChange += OnScheme; OnScheme(); }
	void OnDisable () { UICamera.onSchemeChange -= OnScheme; }

	void OnScheme ()
	{
		if (target != null)
		{
			UICamera.ControlScheme scheme = UICamera.currentScheme;

			if (scheme == UICamera.ControlScheme.Mouse) target.SetActive(mouse);
			else if (scheme == UICamera.ControlScheme.Touch) target.SetActive(touch);
			else if (scheme == UICamera.ControlScheme.Controller) target.SetActive(controller);
		}
	}
}
