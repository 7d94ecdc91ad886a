/*
 * Inventory slot button. SETUI draws the artifact stored at index num in Artifact_Index and
 * Artifact_Lv, and tints the button green when num is the selection in Artifact_Script. A click
 * passes num to target through functionName, but only when the slot holds an item. Hover, press,
 * select and double-click follow NGUI's button message pattern.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Weapon_ : MonoBehaviour
{
    public int num;

	public GameObject StarOb;
	public UISprite Sprite_Item;
	public UISprite Sprite_Color;
	public UILabel Label_Plus;

    public bool ACTIVE_BUTTON;
    /// <summary>
    /// Stays false until Start has drawn the button, so the first OnEnable, which runs before
    /// Start, skips the redraw. Every later enable redraws.
    /// </summary>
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

		bool mStarted = false;
		
		void Start () 
		{ 

			mStarted = true;
			SETUI();
			FirstRun = true;
		}
		
		void OnEnable () 
		{ 	
			if (FirstRun) {	SETUI();	}
		// Before Start, hover state is not forwarded.
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject)); }

	void SETUI ()
	{
		int a = Singleton<DataManager>.Instance.gameData.Artifact_Index[num];
		int b = Singleton<DataManager>.Instance.gameData.Artifact_Lv[num];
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
		}

		// Depends on Artifact_Script.intance having been set in its Awake.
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
			// Only the click trigger checks ACTIVE_BUTTON, which makes empty slots unclickable.
			// The other triggers still send.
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

			// The fallback is stored, so later sends keep using this object.
			if (target == null) target = gameObject;

			if (includeChildren)
			{
				Transform[] transforms = target.GetComponentsInChildren<Transform>();

				for (int i = 0, imax = transforms.Length; i < imax; ++i)
				{
					Transform t = transforms[i];
					// Sends num as the argument, so receivers take an int, as SelectArti does.
					t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
				}
			}
			else  target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
}
