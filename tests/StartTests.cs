/*
 * Drives Program.Main through scripted standard input and captures standard output. The real
 * console streams are put back in finally, even if Main throws, so later tests write to the real
 * console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : JobTest
{
	[Fact]
	public void SampleInputWalksTheLobby()
	{
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		try
		{
			// Each input line is one command. The test expects five "panel " lines: normal,
			// option, option with BGM off, normal again, then exit, followed by a load of
			// 5_Weapon.
			Console.SetIn(new StringReader("Btn_Lobby_ 1\nBTN_BGM\nback\nback\ntoweapon\n"));
			Console.SetOut(output);
			Program.Main();
		}
		finally
		{
			Console.SetIn(stdin);
			Console.SetOut(stdout);
		}

		string[] panels = Array.FindAll(output.ToString().Split('\n'), l => l.StartsWith("panel "));
		Assert.Equal(5, panels.Length);
		Assert.StartsWith("panel UI_NORMAL | BGM BTN_ON", panels[0]);
		Assert.Contains("gold 0 gem 0 s_key 0 g_key 0", panels[0]);
		Assert.StartsWith("panel UI_OPTION | BGM BTN_ON", panels[1]);
		Assert.StartsWith("panel UI_OPTION | BGM BTN_OFF", panels[2]);
		Assert.StartsWith("panel UI_NORMAL", panels[3]);
		Assert.StartsWith("panel UI_EXIT", panels[4]);
		Assert.Contains("LoadLevel 5_Weapon", output.ToString());
	}
}
