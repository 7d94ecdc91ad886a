/*
 * A dungeon-group button on the map selection screen that combines a progress display with
 * NGUI-style button messages. Each button covers a block of ten maps given by num. SETUI reads
 * SelectMap_New and DataManager to enable the button, mark the current block, count stars and show
 * the clear flag. A qualifying input event sends functionName, with num as its argument, to the
 * target.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Select_Dun : MonoBehaviour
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
	/// <summary>
	/// Button n covers maps n*10+1 to n*10+10, so num 2 covers maps 21 to 30.
	/// </summary>
	public int num;
    public GameObject StarOb;
    public GameObject ThisOb;
    public UILabel Label_etc;
    public UISprite Sprite_Icon;

    public GameObject Ob_Magic;
    public GameObject Flag_Allclear;
    public GameObject Flag_NotClear;
    public GameObject Ob_Dot;
    public bool ACTIVE_BUTTON = false;
    /// <summary>
    /// Stays false until Start runs, so the first OnEnable, which Unity calls before Start, skips
    /// SETUI; later re-enables refresh the display.
    /// </summary>
    bool FirstRun = false;
	public GameObject target;

	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;
	
	bool mStarted = false;

    public GameObject LockOB;

    //RUN FIRST

    void SETUI()
    {
        // The button unlocks once MaxMap reaches mapnum, so num 2 needs a MaxMap of 20.
        int mapnum = num * 10;
        //ON OFF BUTTON ACTIVE


        if (SelectMap_New.instance.MaxMap >= mapnum)
        {
            ThisOb.SetActive(true);
            ACTIVE_BUTTON = true;
        } else {
            ThisOb.SetActive(false);
            ACTIVE_BUTTON = false;
        }


        //ON OFF MAGIC OBJECT
        if (SelectMap_New.instance.NowMap > mapnum && SelectMap_New.instance.NowMap <= mapnum + 10)
        {
            // Lit when NowMap falls inside this block: a NowMap of 25 lights only button 2, since
            // 20 < 25 <= 30.
            Ob_Magic.SetActive(true);
        }
        else if (SelectMap_New.instance.NowMap == 0 )
        {
            // With NowMap at 0, only button 0 lights; the other buttons keep their earlier
            // Ob_Magic state.
            if (num == 0)
            {
                Ob_Magic.SetActive(true);
            }
        }
        else
        {
            Ob_Magic.SetActive(false);
        }
        //START CHECK
        int StarSort = 0;
        // One star each for the main clear, eventClear[1] and eventClear[2] reaching the block's
        // last map, so num 2 needs 30 in each.
        if (Singleton<DataManager>.Instance.gameData.ClearStage >= (num + 1) * 10)
        {
            StarSort++;
        }
        if (Singleton<DataManager>.Instance.gameData.eventClear[1] >= (num + 1) * 10)
        {
            StarSort++;                  
        }
        if (Singleton<DataManager>.Instance.gameData.eventClear[2] >= (num + 1) * 10)
        {
            StarSort++;                   
        }
        StarOb.SendMessage("SetStar", StarSort, SendMessageOptions.DontRequireReceiver);

        if (SelectMap_New.instance.MaxMap >= (num + 1) * 10)
        {
            Flag_Allclear.SetActive(true);
            Flag_NotClear.SetActive(false);
        }
        else
        {
            Flag_Allclear.SetActive(false);
            Flag_NotClear.SetActive(true);
        }

    }

	void Start () 
	{
		mStarted = true;
		SETUI ();
        FirstRun = true;
	}


	void OnEnable ()
	{
		if (FirstRun == true)
			SETUI ();
		// Re-checks hover on re-enable so that hover triggers fire for a pointer already over the
		// button.
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if ((isOver && trigger == Trigger.OnMouseOver) ||
			    (!isOver && trigger == Trigger.OnMouseOut)) Send();
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) ||
			    (!isPressed && trigger == Trigger.OnRelease)) Send();
		}
	}

	void OnSelect (bool isSelected)
	{
		// Selecting counts as hover only under the controller scheme; deselecting always counts as
		// the hover ending.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick ()
	{
		// Clicks on a locked button, with ACTIVE_BUTTON false, send nothing.
		if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON == true)
		{
            Send();
		}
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
		
		// A missing target falls back to this object and is kept for later sends.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The array includes the target's own transform, so the target also gets the message.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
