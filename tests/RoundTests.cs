/*
 * Plays whole rounds of the game through text commands and checks what they print. Each test loads
 * a map in this process's Session and runs commands such as send, click, wait and show. It then
 * checks the printed lines for HUD labels, sprites, sounds, scenes and prefs. Multiplayer tests
 * add OtherPlayer players, interleave their frames with Step so messages can pass between them,
 * and meet on the port block the mPorts field reserves for the test. Me writes prefs only after
 * the Session constructor has pointed PlayerPrefs at the session's own file, and Line, Coins and
 * WalkTo parse the printed lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RoundTests : IDisposable
	{
		/// <summary>
		/// UI object paths used both in commands and as prefixes of the asserted lines; Ctrl ends
		/// in an open parenthesis, so a button name and its closing parenthesis complete it, as in
		/// Ctrl + "Pause)".
		/// </summary>
		const string Hud = "UIRoot/Panel(HUD)/", Chat = "UIRoot/Panel(ChatText)/ChatText", Mod = Hud + "Panel(Mod)/";
		const string WW = "UIRoot/Panel(Select)/WorldWide/", Result = "UIRoot/Panel(Result)/ResultInfoList/", Ctrl = "UIRoot/Panel(Control)/Image Button(";

		/// <summary>The players of a test meet on their own ports, away from the other tests.</summary>
		readonly Session.Ports mPorts = Session.FreshPorts();

		/// <summary>
		/// xUnit builds a new instance for each test, so each test takes its own port block in the
		/// field initializer, and here GAME_NET_PORT gets back the value it had before.
		/// </summary>
		public void Dispose() { mPorts.Dispose(); }

		/// <summary>This process's player, with a nickname and prefs set before the map loads.</summary>
		static Session Me(string scene, string nickName = "Alice", string key = null, object value = null)
		{
			// The Session constructor points PlayerPrefs.FilePath at this session's folder, so
			// prefs must be written after it; prefs written before this line would not land in
			// that file.
			Session s = new Session("LoadingToMenu");
			PlayerPrefs.SetString("LocalMultiplayerNickName", nickName);
			// An int is stored as an int pref, and any other non-null value is cast to string, so
			// a value of another type throws InvalidCastException; with a null value no pref is
			// written and key goes unused.
			if (value is int) PlayerPrefs.SetInt(key, (int)value);
			else if (value != null) PlayerPrefs.SetString(key, (string)value);
			// The map loads only once the nickname and the extra pref are stored.
			s.Run("load " + scene);
			return s;
		}

		static string Line(List<string> lines, string path)
		{
			// The colon after the path keeps a path from matching a child or a longer name that
			// begins with it; First throws InvalidOperationException when no line matches.
			return lines.First(l => l.StartsWith(path + ":"));
		}

		[Fact]
		public void EnteringAMapShowsHealthLivesKillsCoinsAndTheFirstEquippedWeapon()
		{
			// FreeRun starts at 100/100 health, 10 lives and no kills or coins; with this
			// EquippedWeapons pref, the switch button shows the MP5KA4 sprite.
			using (Session s = Me("FreeRun", "Alice", "EquippedWeapons", "AK47,M4"))
			{
				List<string> hud = s.Run("show " + Hud);
				Assert.Contains(Hud + "Label(Blood): label \" 100/100\"", hud);
				Assert.Contains(Hud + "Label(Lives): label \" x 10\"", hud);
				Assert.Contains(Hud + "Label(Kills): label \" x 0\"", hud);
				Assert.Contains(Hud + "Label(Coins): label \" x 0\"", hud);
				Assert.Contains(Hud + "SwitchButtonBackground: sprite MP5KA4", hud);
			}
			// A second session on FreeRun7, with the GingerbreadKnife pref set to 1, puts Alice on
			// the cops and makes the knife the switch button's sprite.
			using (Session s = Me("FreeRun7", "Alice", "GingerbreadKnife", 1))
			{
				List<string> hud = s.Run("show " + Hud);
				Assert.Contains(Hud + "Label(Team): label \"-Cop-\"", hud);
				Assert.Contains(Hud + "Sprite(TeamLogo): sprite player2", hud);
				Assert.Contains(Hud + "SwitchButtonBackground: sprite GingerbreadKnife", hud);
			}
		}

		[Fact]
		public void TheWeaponHudTakesTheGunNameAndTheBullets()
		{
			using (Session s = Me("FreeRun"))
			{
				// The gun name is sent with its space, and the HUD answers with the AWP sprite;
				// the bullets text appears exactly as it was sent.
				s.Run("send UIRoot/NGUI receiveGunName Blaser R93", "send UIRoot/NGUI receiveBullets 0 | 30");
				List<string> hud = s.Run("show " + Hud);
				Assert.Contains(Hud + "SwitchButtonBackground: sprite AWP", hud);
				Assert.Contains(Hud + "Bullets: label \"0 | 30\"", hud);
			}
		}

		[Fact]
		public void ADeadPlayerCountsDownAndRespawnsWithFullHealthUntilTheLastLife()
		{
			using (Session s = Me("FreeRun2"))
			{
				// A hit of 30 takes health from 100 to 70, shows the PlayerBlood texture and plays
				// the hit sound; four frames later the texture is gone.
				List<string> hit = s.Run("send ExampleCharacter PlayerDamage 30", "show");
				Assert.Contains(Hud + "Label(Blood): label \" 70/100\"", hit);
				Assert.Contains("PlayerBlood: texture PlayerBlood", hit);
				Assert.Contains("sound BulletHitAudio BulletHit", hit);
				Assert.DoesNotContain("PlayerBlood: texture PlayerBlood", s.Run("frames 4", "show"));

				s.Run("move ExampleCharacter 0 0 40");
				// A further 80 against 70 health is lethal and starts a 5 s countdown; after 2.5 s
				// the label reads 3, so the 2.5 s left shows as 3.
				Assert.Contains(Hud + "Seconds: label \"5\"", s.Run("send ExampleCharacter PlayerDamageOnline 80", "show " + Hud));
				Assert.Contains(Hud + "Seconds: label \"3\"", s.Run("wait 2.5", "show " + Hud));
				// 2.6 s more makes 5.1 s since death, past the countdown, so the player is back
				// with full health and one life fewer.
				List<string> back = s.Run("wait 2.6", "show " + Hud);
				Assert.Contains(Hud + "Label(Blood): label \" 100/100\"", back);
				Assert.Contains(Hud + "Label(Lives): label \" x 9\"", back);
				// The respawn point is one of five x positions, from 5 to 25 in steps of 5, with y
				// and z at 0.
				Assert.Matches(@"^ExampleCharacter: active at \((5|10|15|20|25)\.0, 0\.0, 0\.0\)", s.Run("find ExampleCharacter")[0]);
				// Nine more deaths, each given 5.2 s to count down, use up lives 9 down to 0
				// without ending the game; game over comes only with the eleventh death, below.
				for (int i = 0; i < 9; i++) s.Run("send ExampleCharacter PlayerDamage 100", "wait 5.2");
				Assert.DoesNotContain("UIRoot/Panel(GameOver)/Label(GameOver): label \"Game Over\"", s.Run("show UIRoot/Panel(GameOver)"));
				Assert.Contains(Ctrl + "Pause): button enabled", s.Run("show UIRoot/Panel(Control)"));
				// The game over panel takes the controls away and leads to the menu.
				Assert.Contains("UIRoot/Panel(GameOver)/Label(GameOver): label \"Game Over\"", s.Run("send ExampleCharacter PlayerDamage 100", "wait 5.2", "show UIRoot/Panel(GameOver)"));
				// Once game over shows, the control panel prints no lines at all.
				Assert.DoesNotContain(s.Run("show UIRoot/Panel(Control)"), l => l.StartsWith("UIRoot/Panel(Control)"));
				// The Main menu button prints the LoadingToMenu scene first and MainMenu second.
				Assert.Equal(new[] { "scene LoadingToMenu", "scene MainMenu" }, s.Run("click UIRoot/Panel(GameOver)/Image Button(Mainmenu)").Take(2));
			}
		}

		[Fact]
		public void RestartInASinglePlayerMapStartsTheRoundAfresh()
		{
			using (Session s = Me("FreeRun"))
			{
				s.Run("send ExampleCharacter PlayerDamage 30", "click " + Ctrl + "Pause)");
				// Restart on the pause panel reloads FreeRun, printed as the first line; after one
				// frame the earlier 30 damage and the pause are gone.
				Assert.Equal("scene FreeRun", s.Run("click UIRoot/Panel(Pause)/Image Button(Restart)", "frames 1")[0]);
				List<string> hud = s.Run("show");
				Assert.Contains(Hud + "Label(Blood): label \" 100/100\"", hud);
				Assert.Contains(Hud + "Label(Lives): label \" x 10\"", hud);
				Assert.Contains(Ctrl + "Pause): button enabled", hud);
			}
		}

		[Fact]
		public void ADragTurnsTheViewAsFarAsTheSensitivitySliderSets()
		{
			using (Session s = Me("FreeRun"))
			{
				Transform me = GameObject.Find("ExampleCharacter").transform;
				// With the default sensitivity, a drag of 10 along x turns the character 3.2
				// degrees about y.
				s.Run("drag 10 0");
				Assert.Equal(3.2, me.localEulerAngles.y, 3);
				// The slider at its end stores Sensitivity 7 in prefs, and one frame runs before
				// the check.
				s.Run("click " + Ctrl + "Pause)", "slide UIRoot/Panel(Pause)/Slider(Sensitivity) 1", "frames 1");
				Assert.Contains("UIRoot/Panel(Pause)/Slider(Sensitivity): slider 1", s.Run("show UIRoot/Panel(Pause)/Slider(Sensitivity)"));
				Assert.Contains("Sensitivity = 7", s.Run("prefs"));
				s.Run("click UIRoot/Panel(Pause)/Image Button(Resume)", "drag 10 0");
				// The turns add up: 3.2 from the first drag plus 7.0 from the same drag at
				// sensitivity 7 makes 10.2, compared to three decimals.
				Assert.Equal(10.2, me.localEulerAngles.y, 3);
			}
		}

		[Fact]
		public void AmmoPickupsAppearEveryFifteenSecondsAndGoAfterThirty()
		{
			using (Session s = Me("FreeRun"))
			{
				// No pickup exists at 14.5 s and one does at 15.5 s; find prints an error line
				// rather than throwing when nothing matches.
				Assert.StartsWith("error: no object", s.Run("wait 14.5", "find PropBulletPickup(Clone)")[0]);
				Assert.Contains(": active at ", s.Run("wait 1", "find PropBulletPickup(Clone)")[0]);
				GameObject first = GameObject.Find("PropBulletPickup(Clone)");
				// At 30.5 s a second pickup stands beside the first.
				s.Run("wait 15");
				Assert.Equal(2, Engine.Roots.Count(g => g.name == "PropBulletPickup(Clone)"));
				// The first pickup, made at about 15 s, is still there at 44.5 s and gone at 45.5
				// s, so it lives 30 s; the checks use Unity's == on the kept reference, which
				// treats a destroyed object as null.
				s.Run("wait 14");
				Assert.True(first != null);
				s.Run("wait 1");
				Assert.True(first == null);
			}
		}

		[Fact]
		public void AKillIsCreditedWithStreakPromptsThatGoAway()
		{
			using (Session s = Me("FreeRun4"))
			{
				// 47999 is the victim's name in the chat line; this first kill gives 1 kill, 2
				// coins and 2 experience, a Headshot prompt with its sound, and a chat line.
				s.Run("send ExampleCharacter AddOneKill 47999@200");
				List<string> first = s.Run("show");
				Assert.Contains(Hud + "Label(Kills): label \" x 1\"", first);
				Assert.Contains(Hud + "Label(Coins): label \" x 2\"", first);
				// Pop message lines carry an alpha value after the label; cutting at " alpha" lets
				// them be compared however far the fade has gone.
				IEnumerable<string> pops = first.Select(l => l.Split(" alpha")[0]);
				Assert.Contains("UIRoot/PopMessage/PopMessage(KillInfo)(Clone)/Label(KillInfo): label \"Headshot!\"", pops);
				Assert.Contains("UIRoot/PopMessage/PopMessage(Coin)(Clone)/Label(Coin): label \"+2\"", pops);
				Assert.Contains("UIRoot/PopMessage/PopMessage(Exp)(Clone)/Label(Exp): label \"+2\"", pops);
				Assert.Contains("sound headshotKill HeadshotKill", first);
				// The chat text spans several lines, and joining them with spaces lets the end of
				// the last message be checked.
				Assert.EndsWith("Alice killed 47999!\"", Line(first, Chat).Replace("\n", " "));
				// A second kill brings the Dominating prompt; 1.6 s later the kill prompt is gone,
				// and experience stands at 4, 2 for each kill.
				List<string> second = s.Run("send ExampleCharacter AddOneKill 47999@50", "show");
				Assert.Contains(second, l => l.Contains("label \"Dominating!\""));
				Assert.DoesNotContain(s.Run("wait 1.6", "show"), l => l.Contains("PopMessage(KillInfo)(Clone)"));
				Assert.Contains("CharacterExp = 4", s.Run("prefs"));
			}
		}

		/// <summary>Runs a few frames in each player in turn, with a moment between for what they sent to arrive.</summary>
		static void Step(Session me, params OtherPlayer[] others)
		{
			// Two rounds of two frames for each player, this process first, with 30 ms pauses
			// between players, so that what one sends in a round can be read in the next.
			for (int i = 0; i < 2; i++)
			{
				me.Run("frames 2");
				foreach (OtherPlayer o in others)
				{
					System.Threading.Thread.Sleep(30);
					o.Run("frames 2");
				}
				System.Threading.Thread.Sleep(30);
			}
		}

		[Fact]
		public void ALethalHitCreditsTheKillerEverywhereAndATeammateDoesNoHarm()
		{
			using (Session a = Me("FreeRun4"))
			using (OtherPlayer b = new OtherPlayer("FreeRun3", "Bob"))
			using (OtherPlayer c = new OtherPlayer("FreeRun3", "Carol"))
			{
				// Alice, of the lowest id, comes in last: Bob and Carol are dealt their teams again.
				a.Run("load FreeRun3");
				Step(a, b, c);
				Assert.Contains(Hud + "Label(Team): label \"-Robber-\"", b.Run("show " + Hud));
				Assert.Contains(Hud + "Label(Team): label \"-Cop-\"", c.Run("show " + Hud));
				// Players are named by their port: Alice is mPorts.First. A hit of 50 from First +
				// 2, her teammate, leaves her at 100/100, while 100 from First + 1, Bob, kills
				// her.
				Assert.Contains(Hud + "Label(Blood): label \" 100/100\"", a.Run("send ExampleCharacter PlayerDamageStrOnline " + (mPorts.First + 2) + "@50", "show " + Hud));
				Assert.Contains(Hud + "Label(Blood): label \" 0/100\"", a.Run("send ExampleCharacter PlayerDamageStrOnline " + (mPorts.First + 1) + "@100", "show " + Hud));
				// Once the messages pass, Bob has the kill and 2 coins, and all three chats hold
				// the kill line.
				Step(a, b, c);
				List<string> bob = b.Run("show");
				Assert.Contains(Hud + "Label(Kills): label \" x 1\"", bob);
				Assert.Contains(Hud + "Label(Coins): label \" x 2\"", bob);
				foreach (List<string> seen in new[] { bob, a.Run("show " + Chat), c.Run("show " + Chat) })
					Assert.Contains("\nBob killed Alice!\"", string.Join("\n", seen));
				// After the 5 s countdown Alice respawns at z = -30.
				Assert.Matches(@"^ExampleCharacter: active at \(\d+\.0, 0\.0, -30\.0\)", a.Run("wait 5.2", "find ExampleCharacter")[0]);
			}
		}

		/// <summary>Alice creates the world-wide room "Arena" on FreeRun6_1 in stronghold mode, Bob joins it from the list.</summary>
		static OtherPlayer Arena(Session a)
		{
			// Three MapNext clicks from the first map reach FreeRun6_1, as in CreateRoom; the room
			// takes its name from Alice's MyRoomName pref, which is why callers pass "Arena" to
			// Me.
			a.Run("click UIRoot/Panel(Select)/Choice/Image Button(WorldWide)", "click " + WW + "RoomChoice/Image Button(Create)");
			for (int i = 0; i < 3; i++) a.Run("click " + WW + "RoomCreate/Image Button(MapNext)");
			Assert.Contains("scene FreeRun6_1", a.Run("click " + WW + "RoomCreate/Mode/Checkbox(Stronghold)", "click " + WW + "RoomCreate/Image Button(Start)", "frames 2"));
			// Bob starts only once the room exists, so his world-wide list shows it.
			OtherPlayer b = new OtherPlayer("MultiplayerSelect", "Bob");
			// If a step fails, Bob's player is disposed before the exception goes on, because the
			// caller's using never receives it.
			try
			{
				b.Run("click UIRoot/Panel(Select)/Choice/Image Button(WorldWide)", "frames 2");
				Assert.Contains("scene FreeRun6_1", b.Run("click " + WW + "RoomList/Table/Room(Arena)", "frames 3"));
				Step(a, b);
				return b;
			}
			catch { b.Dispose(); throw; }
		}

		static int Coins(List<string> result)
		{
			// Takes the number after the '+' in the result's coins label, so a line ending in +12"
			// gives 12; a label without '+' throws.
			return int.Parse(Line(result, Result + "Label(Coins)").Split('+')[1].TrimEnd('"'));
		}

		/// <summary>Walks the player (as `find` and `move` do) to x, z.</summary>
		static void WalkTo(Func<string[], List<string>> run, float x, float z)
		{
			// find prints the position in parentheses, as (5.0, 0.0, 0.0); move is relative, so
			// walking to 20, 0 from there moves by 15, 0, 0. Parsing and formatting use the
			// invariant culture, so the decimal point matches find and move. As a delegate, run
			// drives Session.Run and OtherPlayer.Run alike.
			string[] at = run(new[] { "find ExampleCharacter" })[0].Split('(', ')')[1].Split(", ");
			run(new[] { FormattableString.Invariant($"move ExampleCharacter {x - float.Parse(at[0], CultureInfo.InvariantCulture)} 0 {z - float.Parse(at[2], CultureInfo.InvariantCulture)}") });
		}

		[Fact]
		public void StrongholdPointsAreTakenResourcesGrowAndTheRoundEndsWithTheResult()
		{
			using (Session a = Me("MultiplayerSelect", "Alice", "MyRoomName", "Arena"))
			using (OtherPlayer b = Arena(a))
			{
				Assert.Contains(Hud + "Label(Team): label \"-Robber-\"", b.Run("show " + Hud));
				// Bob takes a lethal 100 credited to Alice, at mPorts.First, and waits out his
				// respawn; Alice then has 3 coins.
				b.Run("send ExampleCharacter PlayerDamageStrOnline " + mPorts.First + "@100", "wait 5.2");
				Step(a, b);
				Assert.Contains(Hud + "Label(Coins): label \" x 3\"", a.Run("show " + Hud));
				WalkTo(a.Run, 20, 0);
				a.Run("wait 1");
				// After 1 s on the point at x = 20 the capture bar stands at 0.34; 2.1 s more, 3.1
				// s in all, takes the point for the cops on both screens.
				Assert.Contains(Hud + "schedule: sprite schedule fill 0.34", a.Run("show " + Hud));
				a.Run("wait 2.1");
				Step(a, b);
				foreach (List<string> seen in new[] { a.Run("show " + Mod), b.Run("show " + Mod) })
				{
					Assert.Contains(Mod + "Sprite(CopFlag): sprite flag_cop", seen);
					Assert.Contains(Mod + "Sprite(RobberFlag): sprite flag_robber fill 0", seen);
				}
				// Bob holds the point at x = -20 for 3.1 s; that leaves the cop flag half full for
				// both players, and the robber resource is equal on both screens and above 0.
				WalkTo(b.Run, -20, 0);
				b.Run("wait 3.1");
				Step(a, b);
				List<string> flags = a.Run("show " + Mod), bobFlags = b.Run("show " + Mod);
				foreach (List<string> seen in new[] { flags, bobFlags }) Assert.Contains(Mod + "Sprite(CopFlag): sprite flag_cop fill 0.5", seen);
				Assert.Equal(Line(flags, Mod + "Label(RobberResource)"), Line(bobFlags, Mod + "Label(RobberResource)"));
				Assert.NotEqual(Mod + "Label(RobberResource): label \"0\"", Line(flags, Mod + "Label(RobberResource)"));

				// Alice takes that point back and 50 s more pass, which ends the round with the
				// cops winning.
				WalkTo(a.Run, -20, 0);
				a.Run("wait 3.1", "wait 50");
				Step(a, b);
				List<string> mine = a.Run("show " + Result, "prefs"), bobs = b.Run("show " + Result, "prefs");
				foreach (List<string> seen in new[] { mine, bobs })
				{
					Assert.Contains(Result + "Sprite(CopWin): sprite CopWin", seen);
					Assert.Contains(Result + "Label(NickB1): label \"Alice\"", seen);
					Assert.Contains(Result + "Label(KillB1): label \"1/0\"", seen);
					Assert.Contains(Result + "Label(RB1): label \"C\"", seen);
					Assert.Contains(Result + "Label(Nick1): label \"Bob\"", seen);
					Assert.Contains(Result + "Label(R1): label \"F\"", seen);
				}
				Assert.Contains(Result + "Sprite(Rating): sprite Rating_C", mine);
				// Alice's stored coins are the result's coins plus the 3 she already had; Bob's
				// are the result's coins alone.
				Assert.Contains("Coins = " + (Coins(mine) + 3), mine);
				Assert.Contains("Coins = " + Coins(bobs), bobs);
				// While connected, the ping sprite shows a level from 1 to 5.
				Assert.Matches("sprite ping_[1-5]$", Line(a.Run("show " + Hud), Hud + "Sprite(Ping)"));
				Assert.Contains("UIRoot/Panel(Result)/Image Button(NewRound): button enabled", a.Run("show UIRoot/Panel(Result)"));
				// New round reloads the map, and the resources start again from 0.
				Assert.Contains("scene FreeRun6_1", a.Run("click UIRoot/Panel(Result)/Image Button(NewRound)"));
				Assert.Contains(Mod + "Label(CopResource): label \"0\"", a.Run("show " + Mod));
			}
		}

		[Fact]
		public void TeamChatGoesToAllOrToTheTeamAndTheReceiveSettingsFilterIt()
		{
			string type = "click UIRoot/Panel(Control)/Image Button(Chat)";
			// Alice sends to her team only, Bob has system messages turned off, and Carol receives
			// team messages only; the messages each one sees show that Alice and Carol share a
			// team and Bob does not.
			using (Session a = Me("FreeRun5", "Alice", "ChatMessageSendType", (int)MsgType.TeamOnly))
			using (OtherPlayer b = new OtherPlayer("FreeRun5", "Bob", "i\tSystemMessageInChatClosed\t1"))
			using (OtherPlayer c = new OtherPlayer("FreeRun5", "Carol", "i\tChatMessageReceiveType\t" + (int)MsgType.TeamOnly))
			{
				Step(a, b, c);
				// Typing into the chat input sends the text; the two Steps below give both
				// messages time to reach everyone.
				a.Run(type, "type UIRoot/Panel(Chat)/Input(Chat) cops go");
				b.Run(type, "type UIRoot/Panel(Chat)/Input(Chat) hi all");
				Step(a, b, c);
				Step(a, b, c);
				string alice = string.Join("\n", a.Run("show " + Chat)), bob = string.Join("\n", b.Run("show " + Chat)), carol = string.Join("\n", c.Run("show " + Chat));
				Assert.Contains("Alice : cops go", alice);
				Assert.Contains("Bob : hi all", alice);
				Assert.Contains("Carol joined the game!", alice);
				Assert.Contains("Bob : hi all", bob);
				Assert.DoesNotContain("cops go", bob);
				Assert.DoesNotContain("joined", bob);
				Assert.Contains("Alice : cops go", carol);
				Assert.Contains("Alice joined the game!", carol);
				Assert.DoesNotContain("hi all", carol);
				// Bob leaves before the others, and Carol then sees the leave message.
				b.Dispose();
				Step(a, c);
				Assert.Contains("Bob left the game!", string.Join("\n", c.Run("show " + Chat)));
			}
		}

		[Fact]
		public void WhenTheRoomsCreatorQuitsTheOthersLoseTheConnection()
		{
			using (Session a = Me("MultiplayerSelect", "Alice", "MyRoomName", "Arena"))
			using (OtherPlayer b = Arena(a))
			{
				const string Lost = "UIRoot/Panel(LostConnection)/Label(LostConnection): label \"Lost connection\"";
				Assert.DoesNotContain(Lost, b.Run("show UIRoot/Panel(LostConnection)"));
				// Closing this process's endpoint takes Alice, the room's creator, off the
				// network; within 64 frames Bob shows the lost connection panel with ping 0 and
				// can go back to the select screen.
				Loopback.Close();
				System.Threading.Thread.Sleep(100);
				List<string> seen = b.Run("frames 64", "show");
				Assert.Contains(Lost, seen);
				Assert.Contains(Hud + "Sprite(Ping): sprite ping_0", seen);
				Assert.Contains("scene MultiplayerSelect", b.Run("click UIRoot/Panel(LostConnection)/Image Button(GotoHall)"));
			}
		}
	}
}
