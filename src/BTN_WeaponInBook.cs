/*
 * Drives one slot of the weapon book. SETUI labels the slot and frames it green when it is
 * Book_Script's selected weapon. For weapons within MaxWeaponNumber it also shows the icon, owned
 * state, rarity stars and rarity color. The input callbacks forward Weapon_num through Send to a
 * configurable target method, and clicks pass only when SETUI has set ACTIVE_BUTTON. SETUI runs in
 * Start and again on each later enable.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_WeaponInBook : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public int Weapon_num;
	public UILabel Label_Num;
	public GameObject StarOb;
	public UISprite Sprite_Flame;
	public UISprite Sprite_Item;
	public UISprite Sprite_Color;
	public GameObject OB_HAVE;
	public GameObject OB_DONTHAVE;
	public bool ACTIVE_BUTTON;

	/// <summary>
	/// Stays false until Start has drawn once, so the OnEnable that comes before Start does not
	/// call SETUI.
	/// </summary>
	bool FirstRun;

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;

	void SETUI()
	{
		Label_Num.text="" + Weapon_num;
		if(Book_Script.instance.SelectedWeaponNum == Weapon_num)
		{
			Sprite_Flame.color = Color.green;
		}
		else
		{
			Sprite_Flame.color = Color.white;
		}
		// The bound is inclusive. With MaxWeaponNumber 50, slot 50 still shows its weapon and slot
		// 51 gets the placeholder.
		if(DataBaseScript.instance.MaxWeaponNumber >= Weapon_num)
		{
			// Pads the number to three digits: 7 gives WS007, 42 gives WS042 and 123 gives WS123.
			// A number of 1000 or above keeps the previous sprite name.
			if(Weapon_num<10)	Sprite_Item.spriteName = "WS00"+Weapon_num;
			else if(Weapon_num>=10 && Weapon_num<100)	Sprite_Item.spriteName = "WS0"+Weapon_num;
			else if(Weapon_num>=100 && Weapon_num<1000)	Sprite_Item.spriteName = "WS"+Weapon_num;
			if(Singleton<DataManager>.Instance.gameData.Weapon_Book[Weapon_num])
			{
				Sprite_Item.alpha = 1;
				Sprite_Item.color = Color.white;
				OB_HAVE.SetActive(true);
				OB_DONTHAVE.SetActive(false);
			}
			else
			{
				Sprite_Item.color = Color.gray;
				Sprite_Item.alpha = 0.5f;
				OB_HAVE.SetActive(false);
				OB_DONTHAVE.SetActive(true);
			}
			StarOb.SetActive(true);
			Sprite_Color.gameObject.SetActive(true);
			int rarity = DataTableManager.Instance.refWeapon[Weapon_num].ITEM_RARITY;
			StarOb.SendMessage("SetStar",rarity);

			ACTIVE_BUTTON = true;
			// A rarity outside 1 to 5 keeps whatever color Sprite_Color already had.
			switch(rarity)
			{
			case 1:
				Sprite_Color.color = Color.white;
				break;
			case 2:
				Sprite_Color.color = Color.green;
				break;
			case 3:
				Sprite_Color.color = Color.magenta;
				break;
			case 4:
				Sprite_Color.color = Color.yellow;
				break;
			case 5:
				Sprite_Color.color = Color.red;
				break;
			}
		}
		else
		{
			Sprite_Item.spriteName = "AR0";
			Sprite_Color.gameObject.SetActive(false);
			StarOb.SetActive(false);
			ACTIVE_BUTTON = false;
		}
	}


	void Start()
	{
		mStarted = true;
		SETUI();
		FirstRun = true;
	}
	

	/// <summary>
	/// Notification sent when the script gets enabled.
	/// </summary>

	void OnEnable ()
	{
		if(FirstRun) SETUI();
		// Re-checks the highlight on re-enable so a mouse-over or mouse-out trigger can fire.
		if ( mStarted ) OnHover(UICamera.IsHighlighted(gameObject));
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
		// A deselect is always passed on as hover-out. A select is passed on only under the
		// controller scheme.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick () {if (enabled && trigger == Trigger.OnClick)
		{
			// Only clicks check ACTIVE_BUTTON; the other triggers send even for placeholder slots.
			if(ACTIVE_BUTTON){
			Send();
			}
		}
	}

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}	



	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		// A missing target falls back to this object and is stored for later sends.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// Includes the target itself. Every receiver gets Weapon_num, and objects lacking the
			// method are skipped without error.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];

				t.gameObject.SendMessage(functionName, Weapon_num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else target.SendMessage(functionName,Weapon_num, SendMessageOptions.DontRequireReceiver);
	}
}
