/*
 * Drives the in-round HUD of the CRScene1 scene through a scripted Session and checks printed
 * widget lines, the character's position and stored game state. Each test seeds PlayerPrefs
 * through Round before the scene loads, then sends text commands such as click, wait, stick, drag,
 * type, slide and check. Show runs commands, fails on any error line and keeps only the lines
 * under one path. Every instance takes fresh loopback ports and releases them in Dispose, so each
 * test runs on its own ports.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HudTests : IDisposable
	{
		/// <summary>
		/// Ctrl and Upgrade end in an open "(", so callers append the button name and ")". Upgrade
		/// is built on Pause because the weapon upgrade buttons sit inside the pause panel.
		/// </summary>
		const string Ctrl = "UIRoot/Panel(Control)/Image Button(", Pause = "UIRoot/Panel(Pause)/", Upgrade = Pause + "Panel(Weapons)/Image Button(Upgrade_";
		const string Verify = "UIRoot/Panel(Verify)/", ChatText = "UIRoot/Panel(ChatText)/ChatText";

		/// <summary>CRScene1 opens the loopback network: each test on its own ports.</summary>
		readonly Session.Ports mPorts = Session.FreshPorts();

		/// <summary>
		/// xUnit creates one instance per test and disposes it afterwards, so the ports live
		/// exactly as long as one test.
		/// </summary>
		public void Dispose() { mPorts.Dispose(); }

		/// <summary>CRScene1 with these prefs set before it loads.</summary>
		static Session Round(params (string key, object value)[] prefs)
		{
			// The session starts in LoadingToMenu, and the prefs are written before CRScene1 loads
			// so the round reads them when it starts.
			Session s = new Session("LoadingToMenu");
			foreach ((string key, object value) in prefs)
				if (value is int) PlayerPrefs.SetInt(key, (int)value); else PlayerPrefs.SetFloat(key, (float)value);
			s.Run("load CRScene1");
			return s;
		}

		/// <summary>Runs the commands, none of which may fail, then gives the lines that show prints for the widgets under path.</summary>
		static List<string> Show(Session s, string path, params string[] commands)
		{
			// The show command goes last, so its output reflects the state after all the given
			// commands.
			List<string> lines = s.Run(commands.Append("show " + path).ToArray());
			Assert.DoesNotContain(lines, l => l.StartsWith("error: "));
			// This is a prefix match, so a path ending in "/" such as Pause matches every child.
			// An empty result means nothing under the path is on screen.
			return lines.Where(l => l.StartsWith(path)).ToList();
		}

		static Vector3 At(Session s)
		{
			// Takes the text between the first "(" and ")" of the find line, which is the position
			// because the object name has no parentheses. For example, "(0.0, 0.0, 3.5)" becomes
			// [0, 0, 3.5]. InvariantCulture keeps "." as the decimal point whatever the machine's
			// locale.
			float[] v = s.Run("find ExampleCharacter").Single().Split('(', ')')[1].Split(',').Select(f => float.Parse(f, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}

		[Fact]
		public void PauseFadesThePanelInAndHoldsTheRoundResumeAndRestartGiveItBack()
		{
			using (Session s = Round())
			{
				// Right after the click, the label line still carries an alpha part starting "0.",
				// meaning the panel is mid-fade.
				Assert.StartsWith(Pause + "Label(Pause): label \"Paused\" alpha 0.", Show(s, Pause + "Label(Pause)", "click " + Ctrl + "Pause)").Single());
				// After 0.6 s the line has no alpha part, which is how show prints a finished
				// fade-in.
				Assert.Equal(Pause + "Label(Pause): label \"Paused\"", Show(s, Pause + "Label(Pause)", "wait 0.6").Single());
				Assert.Equal(CRGameState.GamePause, CRGame.mInstance.m_Gamestate);
				// The forward stick is held for a second while paused, and z must stay at 0.
				s.Run("stick 0 1", "wait 1");
				Assert.Equal(0, At(s).z);
				Assert.Empty(Show(s, Pause, "click " + Pause + "Image Button(Resume)", "wait 0.6"));
				// The panel's alpha is read straight from its UIPanel because show prints nothing
				// once the panel is hidden.
				Assert.Equal(0, GameObject.Find("Panel(Pause)").GetComponent<UIPanel>().alpha);
				s.Run("wait 1");
				// There is no new stick command here: the stick pushed while paused is still held,
				// so one unpaused second must carry the character past z = 3.
				Assert.True(At(s).z > 3);
				// Restart needs no wait, because the pause panel must be gone and the state back
				// to InGame at once.
				s.Run("click " + Ctrl + "Pause)", "click " + Pause + "Image Button(Restart)");
				Assert.Empty(Show(s, Pause));
				Assert.Equal(CRGameState.InGame, CRGame.mInstance.m_Gamestate);
			}
		}

		[Fact]
		public void ConfirmedUpgradesRaiseTheLevelSpendThePriceAskedAndShowTheSpentTip()
		{
			// The player starts with 5000 coins. The first Deagle upgrade asks 800 and the second
			// asks 3000, which leaves 5000 − 800 − 3000 = 1200 at level 3.
			using (Session s = Round(("Coins", 5000)))
			{
				s.Run("click " + Ctrl + "Pause)");
				Assert.Contains(Verify + "Label(Verify): label \"Cost 800 coins to upgrade?\"", s.Run("click " + Upgrade + "Deagle)", "show " + Verify));
				List<string> spent = s.Run("click " + Verify + "Image Button(VerifyOK)", "show");
				Assert.Contains("UIRoot/Panel(AddBulletTips)/Label(AddBulletTips): label \" - 800\"", spent);
				// The show with no path lists everything, so this checks that the Verify panel and
				// the AddBullet button are both hidden while the spent tip runs.
				Assert.DoesNotContain(spent, l => l.StartsWith(Verify) || l.StartsWith(Ctrl + "AddBullet)"));
				// The AddBullet button returns once 1.1 s have passed.
				Assert.Contains(Ctrl + "AddBullet): button enabled", s.Run("wait 1.1", "show " + Ctrl + "AddBullet)"));
				Assert.Contains(Verify + "Label(Verify): label \"Cost 3000 coins to upgrade?\"", s.Run("click " + Upgrade + "Deagle)", "show " + Verify));
				Assert.Contains("UIRoot/Panel(AddBulletTips)/Label(AddBulletTips): label \" - 3000\"", s.Run("click " + Verify + "Image Button(VerifyOK)", "show"));
				Assert.Equal(new[] { 3, 1200 }, new[] { UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Deagle), UserDataKit.GetCoins() });
				// With 1200 coins left, a third upgrade click must not open the Verify panel.
				Assert.Empty(Show(s, Verify, "click " + Upgrade + "Deagle)"));
			}
		}

		[Fact]
		public void WithoutTheCoinsTheTipsPanelShowsAndCancelChangesNothing()
		{
			// The player has 1999 coins: enough for the Rifle's 1000 but, as this test expects,
			// not for the M4.
			using (Session s = Round(("Coins", 1999)))
			{
				s.Run("click " + Ctrl + "Pause)");
				Assert.Contains("UIRoot/Panel(Tips)/Label(Tips): label \"Not enough coins!\"", s.Run("click " + Upgrade + "M4)", "show UIRoot/Panel(Tips)"));
				Assert.Empty(Show(s, Verify));
				Assert.Empty(Show(s, "UIRoot/Panel(Tips)", "click UIRoot/Panel(Tips)/Image Button(TipsOK)"));
				Assert.Contains(Verify + "Label(Verify): label \"Cost 1000 coins to upgrade?\"", s.Run("click " + Upgrade + "Rifle)", "show " + Verify));
				// Cancel closes Verify, and the level and coin checks below show that nothing was
				// spent.
				Assert.Empty(Show(s, Verify, "click " + Verify + "Image Button(Cancel)", "wait 1"));
				Assert.Equal(new[] { 1, 1999 }, new[] { UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Rifle), UserDataKit.GetCoins() });
			}
		}

		[Fact]
		public void TheLackFlagShowsItsTipOnceAndGivesTheAddBulletButtonBack()
		{
			// The CionNotEnough flag set to 1 before loading makes the round open with the "Lack"
			// tip.
			using (Session s = Round(("CionNotEnough", 1)))
			{
				List<string> seen = s.Run("show");
				Assert.Contains("UIRoot/Panel(AddBulletTips)/Label(AddBulletTips): label \"  Lack\"", seen);
				Assert.DoesNotContain(Ctrl + "AddBullet): button enabled", seen);
				// The flag is already back to 0 when first read, so the tip shows only once.
				Assert.Equal(0, PlayerPrefs.GetInt("CionNotEnough"));
				seen = s.Run("wait 1.1", "show");
				Assert.Contains(Ctrl + "AddBullet): button enabled", seen);
				Assert.DoesNotContain(seen, l => l.StartsWith("UIRoot/Panel(AddBulletTips)"));
			}
		}

		[Fact]
		public void ChatLinesByTypingAndBySendShowAndTheChatTextStaysWhereItWas()
		{
			using (Session s = Round())
			{
				// The chat text's find line is recorded before chatting, so its position can be
				// compared later.
				string input = "UIRoot/Panel(Chat)/Input(Chat)", at = s.Run("find " + ChatText).Single();
				// Sends "hello", then issues a type command with no text and clicks the input
				// twice. The label below expects "hello" twice.
				s.Run("click " + Ctrl + "Chat)", "type " + input + " hello", "click UIRoot/Panel(Chat)/Image Button(SendMsg)", "type " + input, "click " + input, "click " + input);
				// Right after these steps, the chat text is expected at the recorded line with its
				// -1000.0 coordinate replaced by -999.3.
				Assert.Equal(at.Replace("-1000.0", "-999.3"), s.Run("find " + ChatText).Single());
				s.Run("type " + input + " second|line", "frames 3");
				Assert.Contains(ChatText + ": label \"\nNew Player : hello\n\nNew Player : hello\n\nNew Player : secondline\"", s.Run("show " + ChatText));
				// Three frames after typing again, the chat text is back exactly where it was
				// recorded.
				Assert.Equal(at, s.Run("find " + ChatText).Single());
				// PushChatText hides the chat text, and a second press below shows its one line
				// again.
				Assert.Empty(Show(s, ChatText, "click UIRoot/Panel(ChatBar)/Image Button(PushChatText)", "wait 0.1"));
				Assert.Contains("UIRoot/Panel(ChatBar)/Image Button(PushChatText)/Background: sprite PushChatText", s.Run("show UIRoot/Panel(ChatBar)"));
				Assert.Single(Show(s, ChatText, "click UIRoot/Panel(ChatBar)/Image Button(PushChatText)", "wait 0.1"));
				Assert.Empty(Show(s, "UIRoot/Panel(Chat)/", "click " + Ctrl + "Chat)"));
			}
		}

		[Fact]
		public void TheFourSlidesMoveTheirPanelsThereAndBackAndSwapTheirButtons()
		{
			using (Session s = Round())
			{
				// Keeps only the part of the find line before the " [" component list, for example
				// "UIRoot/Panel(ChatBar): active at (0.0, -1000.0, 0.0)".
				Func<string, string> find = p => s.Run("find UIRoot/" + p).Single().Split(" [")[0];
				s.Run("click " + Ctrl + "BottomUp)", "wait 0.3");
				Assert.Equal(new[] { "UIRoot/Panel(ChatBar): active at (0.0, -1000.0, 0.0)", Ctrl + "BottomUp): inactive at (0.0, -1000.0, 0.0)" }, new[] { find("Panel(ChatBar)"), find("Panel(Control)/Image Button(BottomUp)") });
				s.Run("click UIRoot/Panel(ChatBar)/Image Button(BottomDown)", "wait 0.3");
				Assert.Equal(new[] { "UIRoot/Panel(ChatBar): active at (0.0, -1240.0, 0.0)", Ctrl + "BottomUp): active at (0.0, -1000.0, 0.0)" }, new[] { find("Panel(ChatBar)"), find("Panel(Control)/Image Button(BottomUp)") });
				s.Run("click UIRoot/Panel(Top)/Image Button(TopUp)", "wait 0.5");
				// Split(' ')[2] picks the state word because the path holds one space, in "Image
				// Button". For example, "…/Image Button(TopDown): active at …" gives "active".
				Assert.Equal(new[] { "(0.0, -800.0, 0.0)", "(-400.0, -1000.0, 0.0)", "(400.0, -1000.0, 0.0)", "active" },
					new[] { find("Panel(Top)").Split(" at ")[1], find("Panel(LeftMenu)").Split(" at ")[1], find("Panel(RightMenu)").Split(" at ")[1], find("Panel(Control)/Image Button(TopDown)").Split(' ')[2] });
				s.Run("click " + Ctrl + "TopDown)", "wait 0.5");
				Assert.Equal(new[] { "(0.0, -1000.0, 0.0)", "(0.0, -1000.0, 0.0)", "(0.0, -1000.0, 0.0)", "inactive" },
					new[] { find("Panel(Top)").Split(" at ")[1], find("Panel(LeftMenu)").Split(" at ")[1], find("Panel(RightMenu)").Split(" at ")[1], find("Panel(Control)/Image Button(TopDown)").Split(' ')[2] });
			}
		}

		[Fact]
		public void TheSensitivitySliderShowsAndStoresTheSettingAndTheSameDragTurnsFarther()
		{
			// x carries the x reached in the previous round, starting at 0, so each higher
			// sensitivity must turn more than 1 unit farther for the same drag.
			float x = 0;
			foreach (float stored in new[] { 3.2f, 7f })
				using (Session s = Round(("Sensitivity", stored)))
				{
					s.Run("drag 100 0", "stick 0 1", "wait 1");
					Assert.True(At(s).x > x + 1);
					x = At(s).x;
				}
			using (Session s = Round(("Sensitivity", 4.6f)))
			{
				s.Run("click " + Ctrl + "Pause)");
				// A stored 4.6 shows as slider 0.6, and sliding to 1 must store 7.
				Assert.Contains(Pause + "Slider(Sensitivity): slider 0.6", s.Run("show " + Pause + "Slider(Sensitivity)"));
				s.Run("slide " + Pause + "Slider(Sensitivity) 1");
				Assert.Contains("Sensitivity = 7", s.Run("prefs"));
				s.Run("click " + Pause + "Image Button(Resume)", "drag 100 0", "stick 0 1", "wait 1");
				// Precision 1 compares after rounding to one decimal, so this turn must match the
				// round that loaded 7 directly.
				Assert.Equal(x, At(s).x, 1);
			}
		}

		[Fact]
		public void TheChatCheckboxesInThePausePanelSwitchTheStoredChatSettings()
		{
			// With TeamOnly stored, SendToTeam starts checked, so the same check command turns it
			// off while the other two turn on.
			using (Session s = Round(("ChatMessageSendType", (int)MsgType.TeamOnly)))
			{
				s.Run("click " + Ctrl + "Pause)", "check " + Pause + "Checkbox(SystemMsg)", "check " + Pause + "Checkbox(SendToTeam)", "check " + Pause + "Checkbox(Receive)");
				// Reads the last word of each checkbox's first shown line, "on" or "off".
				Assert.Equal(new[] { "on", "off", "on" }, new[] { "SystemMsg", "SendToTeam", "Receive" }.Select(c => s.Run("show " + Pause + "Checkbox(" + c + ")")[0].Split(' ').Last()));
				Assert.Equal(new object[] { true, MsgType.AllPlayers, MsgType.TeamOnly },
					new object[] { UserDataController.IsSystemMessageInChatClosed(), UserDataController.GetChatMessageSendType(), UserDataController.GetChatMessageReceiveType() });
			}
		}
	}
}
