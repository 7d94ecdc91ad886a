/*
 * A stage-select button that sets up its own lock state and labels each time it is enabled, then
 * forwards pointer events as messages. CustomCheck reads the saved clear count for the current
 * SelectMap_New difficulty and decides whether this floor is locked, next to play or already
 * cleared. The hover, press, select and click callbacks each fire Send only when the chosen
 * trigger matches. Send passes num to functionName on the target or on all its children. Only the
 * click path checks the lock flag; the other triggers send whether or not the stage is open.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to an object and hooking it up to an event (like OnClick) makes it send a "ButtonMessage"
/// notification on to the specified target object, such as:
/// target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
/// If the target is missing, the message is sent on the clicked object.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class Btn_SelectMap : MonoBehaviour
{
	/// <summary>
	/// What kind of events will trigger the message.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public int num;
	
	/// <summary>
	/// Set by CustomCheck on every enable; only OnClick reads it.
	/// </summary>
	bool Bool_Active;
	
	public GameObject IMG_LOCK;
	
	public UILabel Label_Stage;
	public UILabel Label_Text;
	public UILabel Label_Go;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;
		
	void CustomCheck()
	{
		// The saved language index picks the font, so it must be within Font_UI's range.
		int LangNum = PlayerPrefs.GetInt("Language");
		Label_Text.trueTypeFont = FontManager.Instance.Font_UI[LangNum];
		Label_Go.trueTypeFont = FontManager.Instance.Font_UI[LangNum];
		
		Label_Stage.text = "" + num + "F";
		Label_Go.text = "" + DataTableManager.Instance.GetLanguageData(39);
			
		int Number = 0;
			
		// Difficulty 0 reads ClearStage, and 1 and 2 read eventClear at that index; any other
		// value leaves Number at 0, so only floor 1 opens.
		switch(SelectMap_New.instance.Diffi)
		{
		case 0:
			Number = Singleton <DataManager>.Instance.gameData.ClearStage;
			break;
		case 1:
			Number = Singleton <DataManager>.Instance.gameData.eventClear[1];
			break;
		case 2:
			Number = Singleton <DataManager>.Instance.gameData.eventClear[2];
			break;
		}
		// A floor opens when it is at most one past the last cleared one. For example, with Number
		// 4, floors 1 to 5 open, floor 5 gets text 37 in white and floors 1 to 4 get text 36 in
		// green.
		if(Number + 1 >= this.num)
		{
			Bool_Active = true;
			IMG_LOCK.SetActive(false);
			if(Number + 1 == this.num)
			{
				Label_Text.color = Color.white;
				Label_Text.text = "" + DataTableManager.Instance.GetLanguageData(37);
			}
			else
			{
				Label_Text.color = Color.green;
				Label_Text.text = "" + DataTableManager.Instance.GetLanguageData(36);
			}
		}else
		{
			Bool_Active = false;
			IMG_LOCK.SetActive(true);
			Label_Text.color = Color.red;
			Label_Text.text = "" + DataTableManager.Instance.GetLanguageData(38);
		}
	}
	void Start () { mStarted = true; }

	void OnEnable ()
	{
		CustomCheck();
		
		// On the first enable Start has not yet run, so the hover check only runs on later
		// re-enables.
		if (mStarted)
		{
			OnHover(UICamera.IsHighlighted(gameObject));
		}
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if ((isOver && trigger == Trigger.OnMouseOver) ||
				(!isOver && trigger == Trigger.OnMouseOut))
			{
				Send();
			}
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) ||
				(!isPressed && trigger == Trigger.OnRelease))
			{
				Send();
			}
		}
	}

	void OnSelect (bool isSelected)
	{
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			// Locked floors swallow the click, so no message is sent.
			if(Bool_Active)
				Send();
		}
	}

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		// With no target set, the button itself receives the message, and the field keeps pointing
		// at it afterward.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// GetComponentsInChildren includes the target's own Transform, so the target is
			// messaged along with its children.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
	}
}
