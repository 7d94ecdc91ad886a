/*
 * Covers the scripts around the game scene: boot-time preference resets, the splash scene's
 * language pick and timed move on, first-scene reports to the services, and small visual and label
 * helpers. It also covers the touch-demo and debug menus. Each test builds objects with
 * Scene.Build or Scene.Add, drives them with frames, waits, messages and GUI button presses, then
 * checks transforms, labels, preferences and the host's recorded calls. Host.Reset separates the
 * setups within a test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Boot, helper and demo jobs: the rest of boot, visual helpers, demo and debug scripts.
public class HelperTests : JobTest
{
	// Boot
	[Fact]
	public void BootResetsFlagsAndAnUnknownLanguage()
	{
		// Boot clears UNITYADS, sets FIRSTRUN_, and resets language 8 to 0, while a stored 7 is
		// kept.
		PlayerPrefs.SetInt("UNITYADS", 1);
		PlayerPrefs.SetInt("Language", 8);
		Scene.Boot();
		Assert.Equal(new[] { 0, 1, 0 }, new[] { PlayerPrefs.GetInt("UNITYADS"), PlayerPrefs.GetInt("FIRSTRUN_"), PlayerPrefs.GetInt("Language") });
		Assert.Equal(0, QualitySettings.vSyncCount);

		Host.Reset();
		PlayerPrefs.SetInt("Language", 7);
		Scene.Boot();
		Assert.Equal(7, PlayerPrefs.GetInt("Language"));
	}

	[Fact]
	public void SplashSetsTheLanguageAndMovesOn()
	{
		// A Japanese system language maps to 2, and a French one overwrites a stored 3 with 0; the
		// next scene loads on the following frame.
		Application.systemLanguage = SystemLanguage.Japanese;
		opernurl splash = Scene.Build<opernurl>("Splash", s => s.NEXTSCENE = "2_Main");
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("Language"));
		Host.Frame();
		Assert.Equal("2_Main", Application.loadedLevelName);

		Host.Reset();
		Application.systemLanguage = SystemLanguage.French;
		PlayerPrefs.SetInt("Language", 3);
		splash = Scene.Build<opernurl>("Splash", s => s.NEXTSCENE = "2_Main");
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Scene.Press(splash, "intoad");
		Assert.True(Recorded("OpenURL "));
		Scene.Press(splash, "exitbtn");
		Assert.Equal("2_Main", Application.loadedLevelName);

		Host.Reset();
		// A splash kept across loads loads 2_Main once more after about 15 seconds, which makes
		// two loads in all.
		GameObject kept = Scene.Build<opernurl>("Splash", s => s.NEXTSCENE = "2_Main").gameObject;
		UnityEngine.Object.DontDestroyOnLoad(kept);
		Host.Frames(2);
		Host.Wait(15.05f);
		Assert.Equal(2, Host.Records.Count(r => r == "LoadLevel 2_Main"));
	}

	[Fact]
	public void FirstScenesReportToTheServices()
	{
		// One frame signs in and sends the first reports; the LiveOps popup opens between 1.9 and
		// 2.1 seconds.
		Scene.Build<Google_Login>("Login");
		Scene.Build<Store_Tracking>("Store", s => s.Store_Infor = Store_Tracking.STORE_.ONE_STROE);
		Scene.Build<Main_Popup>("Popup", p => p.SpaceKey = "main");
		BackGroundManager background = Scene.Build<BackGroundManager>("Background");
		Scene.Build<FPS60>("Fps", f => f.FrameRate = 30);
		Host.Frame();
		Assert.True(Prime31.PlayGameServices.isSignedIn());
		Assert.True(Recorded("Adbrix firstTimeExperience ONE_STROE") && Recorded("LiveOps requestPopupResource"));
		Assert.Equal(30, Application.targetFrameRate);
		Host.Wait(1.9f);
		Assert.False(Recorded("LiveOps showPopUp main"));
		Host.Wait(0.2f);
		Assert.True(Recorded("LiveOps showPopUp main"));

		// Pausing ends the session; resuming starts it again and resumes LiveOps.
		Scene.Press(background, "OnApplicationPause", true);
		Assert.True(Recorded("Igaworks endSession"));
		Scene.Press(background, "OnApplicationPause", false);
		Assert.True(Recorded("Igaworks startSession") && Recorded("LiveOps resume"));

		// Only in test mode does Language_Test write the language (3 for Chinese); without it, the
		// preference stays 3.
		Scene.Build<Language_Test>("Language", l => { l.TestMode = true; l.Language_ = Language_Test.TestMode_Language.Chianese; });
		Assert.Equal(3, PlayerPrefs.GetInt("Language"));
		Scene.Build<Language_Test>("Language", l => l.Language_ = Language_Test.TestMode_Language.Korean);
		Assert.Equal(3, PlayerPrefs.GetInt("Language"));
	}

	// Visual helpers
	[Fact]
	public void MovingHelpersFollowTime()
	{
		RotateObject turn = Scene.Build<RotateObject>("Turn");
		TranslateObject slide = Scene.Build<TranslateObject>("Slide", t => t.transform.position = new Vector3(0f, 2f, 3f));
		GameObject plane = Scene.Object("Plane");
		Renderer renderer = Scene.Add<Renderer>(plane);
		scrollUv scroll = Scene.Add<scrollUv>(plane, s => s.uvAnimationRate = new Vector2(2f, 0f));
		Scene.Activate(plane);
		FadeLight fade = Scene.Build<FadeLight>("Fade", f => f.maxTime = 2f);
		// A FadeLight without a light must get through the frames without failing.
		Scene.Build<FadeLight>("NoLight", f => f.maxTime = 2f).lightToDim = null;
		// Three 0.5-second frames make 1.5 s: 7° per second turns 10.5°, the slide reaches
		// PingPong(3, 14) - 7 = -4, the UV offset moves 2 × 1.5 = 3, and the light reads 4 × (0.5
		// / 2) = 1.
		Host.FrameStep = 0.5f;
		Host.Frames(3);

		Assert.Equal(7f * 1.5f, turn.transform.rotation.eulerAngles.y, 3);
		Assert.Equal(new Vector3(Mathf.PingPong(3f, 14f) - 7f, 2f, 3f), slide.transform.position);
		Assert.Equal(3f, renderer.material.offsets["_MainTex"].x, 3);
		Assert.Same(renderer.material, scroll.mat);
		Assert.Equal(4f * (0.5f / 2f), fade.lightToDim.intensity, 3);
		// With rotate off, the angle stays at 10.5°.
		turn.rotate = false;
		Host.Frame();
		Assert.Equal(7f * 1.5f, turn.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void LabelsStarsAndShortLivedEffects()
	{
		// UI_MOVE copies Animation_Speed onto its Animation_Move clip.
		UI_MOVE move = Scene.Build<UI_MOVE>("Move", m => { Scene.Add<Animation>(m.gameObject); m.Animation_Speed = 2f; });
		Assert.Equal(2f, move.GetComponent<Animation>()["Animation_Move"].speed);
		Des_Second effect = Scene.Build<Des_Second>("Effect", d => d.Des_Time = 0.5f);
		Star_Set_In_Select stars = Scene.Build<Star_Set_In_Select>("Stars", s => s.Sprite_Star = new UISprite[3]);
		Label_Message_keyget keys = Scene.Build<Label_Message_keyget>("Keys");
		Text_Damage damage = Scene.Build<Text_Damage>("Damage");
		Label_Message message = Scene.Build<Label_Message>("Message");

		// SetStar 2 fills the first two of the three stars; key counts get a plus sign, while
		// damage is shown bare.
		stars.SendMessage("SetStar", 2);
		keys.SendMessage("SetLabelMessage", new[] { 4, 1 });
		damage.SendMessage("SetDamage", 37);
		message.SendMessage("SetLabelMessage", "hello");
		Assert.Equal(new[] { "star_full", "star_full", "star_empty" }, stars.Sprite_Star.Select(s => s.spriteName));
		Assert.Equal(new[] { "+4", "+1", "37", "hello" }, new[] { keys.Label_S.text, keys.Label_G.text, damage.Label_Text.text, message.Label_This.text });
		Host.Frame();
		// The effect with a 0.5-second Des_Time is gone after half a second; Desob removes the key
		// label at once.
		Host.Wait(0.5f);
		Assert.True(effect == null);
		Scene.Press(keys, "Desob");
		Assert.True(keys == null);
	}

	// Demo and debug scripts
	[Fact]
	public void TouchDemoMenusSetTheControls()
	{
		Scene.Build<GUISettings_NGUI>("Settings");
		Host.Frame();
		// Option buttons work only after their menu is opened, so Static Joystick does nothing
		// until Joystick has been pressed.
		FPTouchControllerNGUI.joystickType = FPTouchControllerNGUI.JoystickEnum.Dynamic;
		Host.PressGuiButton("Static Joystick");
		Assert.Equal(FPTouchControllerNGUI.JoystickEnum.Dynamic, FPTouchControllerNGUI.joystickType);
		Host.PressGuiButton("Joystick");
		Host.PressGuiButton("Static Joystick");
		Assert.Equal(FPTouchControllerNGUI.JoystickEnum.Static, FPTouchControllerNGUI.joystickType);
		Host.PressGuiButton("Rotation");
		Host.PressGuiButton("Gyroscope (Only Mobile)");
		Assert.Equal(FPTouchControllerNGUI.RotationEnum.Gyroscope, FPTouchControllerNGUI.rotationType);
		// Positions pick which of the repeated button labels gets pressed.
		Host.PressGuiButton("Joystick", new Vector2(Screen.width - 100, 130));
		Host.PressGuiButton("Acceleration (Only Mobile)", new Vector2(100, 180));
		Assert.Equal(FPTouchControllerNGUI.RotationEnum.Joystick, FPTouchControllerNGUI.rotationType);
		Assert.Equal(FPTouchControllerNGUI.JoystickEnum.Acceleration, FPTouchControllerNGUI.joystickType);
		Host.PressGuiButton("Menu");
		Assert.Equal("Menu", Application.loadedLevelName);

		bGUITextureExample example = Scene.Build<bGUITextureExample>("Example", e =>
		{
			e.ExampleScripts = new[] { Scene.Add<bTouchButtonGUITextureExample>(e.gameObject) };
			e.Scripts = new[] { Scene.Add<bTouchButtonGUITexture>(e.gameObject) };
		});
		Host.PressGuiButton("State Mode: Off");
		// Turning state mode on also sets PressedColorOnlyInState on the touch buttons.
		Assert.True(example.ExampleScripts[0].StateMode && example.Scripts[0].PressedColorOnlyInState);
		Host.PressGuiButton("State Mode: On");
		Assert.False(example.ExampleScripts[0].StateMode);
		Host.PressGuiButton("Menu");
		Assert.Equal(2, Host.Records.Count(r => r == "LoadLevel Menu"));
	}

	[Fact]
	public void ControlSchemeShowsItsTarget()
	{
		UIShowControlScheme show = Scene.Build<UIShowControlScheme>("Scheme", s => { s.touch = true; s.controller = false; });
		// The target shows for the touch scheme and hides for a controller; disabling the object
		// removes its scheme handler.
		Assert.True(show.target.activeSelf);
		UICamera.currentScheme = UICamera.ControlScheme.Controller;
		UICamera.onSchemeChange();
		Assert.False(show.target.activeSelf);
		show.gameObject.SetActive(false);
		Assert.Null(UICamera.onSchemeChange);
	}

	[Fact]
	public void ExampleMenuAndTableTest()
	{
		Scene.Boot();
		bMenuScript menu = Scene.Build<bMenuScript>("Menu", m => { m.Keys = new[] { "A" }; m.Functions = new[] { "GetKey" }; });
		Test test = Scene.Build<Test>("Test", t => t.idid = 4);
		Host.Frame();
		// The menu writes its example text again about every two seconds, so a cleared label is
		// refilled between 1.9 and 2.1 s.
		Assert.Equal("Example: \nGetKey(A)", menu.Text.text);
		menu.Text.text = "";
		Host.Wait(1.9f);
		Assert.Equal("", menu.Text.text);
		Host.Wait(0.2f);
		Assert.Equal("Example: \nGetKey(A)", menu.Text.text);

		// Console output is captured for the debug buttons and is always restored; lines starting
		// with "Load" are dropped before comparing.
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Host.PressGuiButton("GO"); Host.PressGuiButton("result"); Host.PressGuiButton("Language"); }
		finally { Console.SetOut(stdout); }
		float[] weapon = DataTableManager.Instance.GetWeaponData(10, 3);
		RefLanguage row = DataTableManager.Instance.refLanguage[4];
		// GO prints weapon 10's name and stats; Language prints four columns of row 4 (idid).
		Assert.Equal(new[] { "Fire Axe", "dam = " + weapon[0], "at_spped = " + weapon[1], row.EN, row.KO, row.RU, row.JP },
			log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("Load")));
		Host.PressGuiButton("Example Axes");
		Assert.Equal("Example2", Application.loadedLevelName);
	}
}
