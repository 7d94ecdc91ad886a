/*
 * Button for the equipped item of the top slot chosen in Artifact_Script. SETUI reads
 * Artifact_Inven and Artifact_Inven_Lv at Artifact_1_State and shows the icon, level and stars, or
 * an inactive empty button for id 0. It is drawn in Start, again on each later enable, and again
 * 0.1 seconds after every enable. The click and message handling matches the inventory slot
 * button, sending num to target only when an item is present.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Artifact_Selected : MonoBehaviour
{
    public int num;

	public GameObject StarOb;
	public UISprite Sprite_Item;
	public UISprite Sprite_Color;
	public UILabel Label_Plus;

    public bool ACTIVE_BUTTON;
    private bool FirstRun;

    public enum Trigger {OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick}
		
		/// <summary>
		/// Object that will be notifier when something happens.
		/// </summary>
		
		public GameObject target;
		
		/// <summary>
		/// Function to call on the target object.
		/// </summary>
		
		public string functionName;
		
		/// <summary>
		/// Condition that must be met to invoke the notification.
		/// </summary>
		
		public Trigger trigger = Trigger.OnClick;
		
		/// <summary>
		/// Whether the notification will be sent including the children.
		/// </summary>
		
		public bool includeChildren = false;
		/// <summary>
		/// Set in Start, so hover is forwarded only on enables after the first.
		/// </summary>
		private bool mStarted = false;
		
		void Start () 
		{ 
			mStarted = true;
			SETUI();
			FirstRun = true;
		}
		
		void OnEnable () 
		{ 	
			if (FirstRun) {	SETUI();	}
			if (mStarted) {	OnHover(UICamera.IsHighlighted(gameObject));	}
			// Started by name, so StopCoroutine("go_wait") can cancel it. Because of the delay,
			// SETUI also reflects state that changes shortly after activation.
			StartCoroutine("go_wait");
		}

	IEnumerator go_wait ()
	{
		yield return new WaitForSeconds(0.1f);
		SETUI();
	}

	void SETUI ()
	{
		int a = 0;
		int b = 0;
		
		Debug.Log("Artipact Stat Num : " + Artifact_Script.intance.Artifact_1_State);
		// Only top slots 0 to 2 are read. Any other value leaves a at 0 and shows the button as
		// empty.
		switch(Artifact_Script.intance.Artifact_1_State)
		{
		case 0:
			a = Singleton<DataManager>.Instance.gameData.Artifact_Inven[0];
			b = Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[0];
			break;
		case 1:
			a = Singleton<DataManager>.Instance.gameData.Artifact_Inven[1];
			b = Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[1];
			break;
		case 2:
			a = Singleton<DataManager>.Instance.gameData.Artifact_Inven[2];
			b = Singleton<DataManager>.Instance.gameData.Artifact_Inven_Lv[2];
			break;
		}
		Debug.Log("Artipact Num : " + a);
		Sprite_Item.spriteName = "AR"+a;
		if (a == 0)
		{
			Label_Plus.text = "";
			ACTIVE_BUTTON = false;
			StarOb.SetActive(false);
		}
		else
		{
			Label_Plus.text = "+" + b;
			ACTIVE_BUTTON = true;
			StarOb.SetActive(true);
			int c = DataTableManager.Instance.refArtifact[a].ITEM_RARITY;
			StarOb.SendMessage("SetStar", c);
			Debug.Log("Artipact star : " + c);
		}
		
		// The green tint depends on num matching Artifact_Numb_State, not on the top slot.
		if (Artifact_Script.intance.Artifact_Numb_State == num)
		{
			Sprite_Color.color = Color.green;
		}
		else
		{
			Sprite_Color.color = Color.white;
		}
	}
		
		void OnHover (bool isOver)
		{
			if (enabled)
			{
				if (isOver && trigger == Trigger.OnMouseOver ||
				    !isOver && trigger == Trigger.OnMouseOut)
				{
					Send();
				}
			}
		}
		
		void OnPress (bool isPressed)
		{
			if (enabled)
			{
				if (isPressed && trigger == Trigger.OnPress ||
				    !isPressed && trigger == Trigger.OnRelease)
				{
					Send();
				}
			}
		}
		
		void OnSelect (bool isSelected)
		{
			if (enabled)
			{
				if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
					OnHover(isSelected);
			}
		}
		
		void OnClick ()
		{
			// An empty equipped slot ignores clicks because ACTIVE_BUTTON is false.
			if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON) { Send(); return;}
			else
			{
			}
		}
		
		void OnDoubleClick ()
		{
			if (enabled && trigger == Trigger.OnDoubleClick) Send();
		}
		
		void Send ()
		{
			if (string.IsNullOrEmpty(functionName)) return;
			
			if (target == null) target = gameObject;
			
			if (includeChildren)
			{
				Transform[] transforms = target.GetComponentsInChildren<Transform>();
				
				for (int i = 0, imax = transforms.Length; i < imax; ++i)
				{
					Transform t = transforms[i];
					// Every transform under target gets the message with num, and receivers that
					// are missing are skipped.
					t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
				}
			}
			else  target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
}
