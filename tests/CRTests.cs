/*
 * xUnit tests of a cop-and-robber multiplayer game in CRScene1 that drive this process's Session
 * (Me) and separate OtherPlayer processes through text commands such as click, move, show, find,
 * stick, wait, send and frames, each of which returns lines to assert on. Round fills the lobby,
 * has the others press Start, seeds UnityEngine.Random so that Me's own Start gives Me the
 * requested role, and waits until the portal label shows on every other player. Frames steps every
 * player one frame in turn, and Until repeats this until a condition holds, failing after 300
 * frames. Tests also read the in-process singletons such as CRMultiplayerManager.mInstance,
 * CRPlayer.mInstance and CRGameInfo.mInstance, which belong to Me. Tests that change static state
 * (the round time, the current culture) restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>A CRScene1 round of this process's player (Me) and other player processes, with the
	/// lobby passed: all pressed Start, the roles are set (Me the cop or a robber as asked) and the
	/// portal shows.</summary>
	sealed class Round : IDisposable
	{
		/// <summary>
		/// Lobby and Ctrl end in "Image Button(", so callers append a name and ")": Lobby +
		/// "Start)" gives "UIRoot/Panel(Lobby)/Image Button(Start)".
		/// </summary>
		public const string Lobby = "UIRoot/Panel(Lobby)/Image Button(", Hud = "UIRoot/Panel(CRHud)/", Ctrl = "UIRoot/Panel(Control)/Image Button(";
		/// <summary>
		/// Weapon holder under Me's camera; the tests append "sword" or "hand" and check which of
		/// the two is active.
		/// </summary>
		public const string Hand = "ExampleCharacter/LookObject/Main Camera/Weapon Camera/WeaponManager/";
		public readonly Session Me;
		public readonly OtherPlayer[] Others;
		/// <summary>
		/// Throws IndexOutOfRangeException when the round was built with no other players.
		/// </summary>
		public OtherPlayer Other { get { return Others[0]; } }

		/// <summary>
		/// Kept for the whole round and disposed last in Dispose, after every player.
		/// </summary>
		readonly Session.Ports mPorts = Session.FreshPorts();

		/// <summary>
		/// With start false the constructor returns once the lobby lists every player, and nobody
		/// presses Start.
		/// </summary>
		public Round(bool meCop, int others = 1, bool start = true)
		{
			Me = new Session("CRScene1");
			Others = Enumerable.Range(0, others).Select(i => new OtherPlayer("CRScene1")).ToArray();
			// A round that does not come together leaves no player behind.
			try
			{
				// The count includes Me, so one other player means waiting for a list of 2.
				Until(() => CRMultiplayerManager.mInstance.GetTmpPlayerList().Count == others + 1);
				if (!start) return;
				// The others press Start first, so Me's press comes last and sets the roles.
				foreach (OtherPlayer p in Others) p.Run("click " + Lobby + "Start)");
				// Me has the lowest peer id, so it picks the server (the cop) at random among all, itself last.
				int seed = 0;
				// Tries seeds 0, 1, 2 and so on until Range(0, others + 1), which never returns
				// its upper bound, gives others (Me's place, last) exactly when meCop is true;
				// with one other player and meCop true, a seed is accepted once the draw gives 1.
				while (true) { UnityEngine.Random.seed = seed; if ((UnityEngine.Random.Range(0, others + 1) == others) == meCop) break; seed++; }
				// The test draw in the loop advanced the generator, so the found seed is set again
				// so that Me's Start draws the same number.
				UnityEngine.Random.seed = seed;
				Me.Run("click " + Lobby + "Start)");
				// The host scatters its props on the next frame: the same layout every time.
				UnityEngine.Random.seed = 1;
				// Only the other players are checked; a player counts only when its reply holds
				// this exact label line.
				Until(() => Others.All(p => p.Run("show " + Hud + "Label(Portal)").Contains(Hud + "Label(Portal): label \"Enter the portal to start the game.\"")));
			}
			catch { Dispose(); throw; }
		}

		/// <summary>Frames on every player until the condition holds (at most 300).</summary>
		public void Until(Func<bool> condition)
		{
			// The condition is checked before each frame, so a condition that already holds costs
			// no frame; on the 301st check the assertion fails after 300 frames.
			for (int i = 0; !condition(); i++)
			{
				Assert.True(i < 300, "timed out");
				Frames(1);
			}
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				// Me runs first and then each other player, so Frames(n) moves every player on by
				// n frames.
				Me.Run("frames 1");
				foreach (OtherPlayer p in Others) p.Run("frames 1");
				Thread.Sleep(2);
			}
		}

		/// <summary>Starts the round: Me walks into the portal.</summary>
		public void Portal()
		{
			// Move takes an offset, so this walks Me 6 along z; the wait ends when the other
			// player's round timer reads a time that begins with "14 : 5".
			Me.Run("move ExampleCharacter 0 0 6");
			// Single throws unless the show returns exactly one line.
			Until(() => Other.Run("show " + Hud + "Label(Time)").Single().Contains("14 : 5"));
		}

		/// <summary>Moves Me's player to a point (and the round's triggers fire there).</summary>
		public List<string> MoveMeTo(Vector3 to)
		{
			// Move takes an offset rather than a target, so the difference from Me's present
			// position is sent: from (0, 1, 30) to (0, 1, 98.2) this sends 0 0 68.2.
			Vector3 d = to - CRPlayer.mInstance.transform.position;
			// InvariantCulture keeps decimal points under any current culture, including the comma
			// culture of the last test.
			return Me.Run(string.Format(CultureInfo.InvariantCulture, "move ExampleCharacter {0} {1} {2}", d.x, d.y, d.z));
		}

		public static Vector3 Position(List<string> found)
		{
			// Reads the numbers between the first "(" and the next ")" of a single reply line, so
			// "ExampleCharacter: active at (0.0, 1.0, 30.0) [...]" gives (0, 1, 30); the path
			// found must itself contain no parentheses, since "PropSword(Clone)" would yield
			// "Clone".
			float[] v = found.Single().Split('(', ')')[1].Split(',').Select(f => float.Parse(f, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}

		public void Dispose()
		{
			// Also runs from the constructor's catch, so a round that fails to form still ends
			// every process it started.
			foreach (OtherPlayer p in Others) p.Dispose();
			Me.Dispose();
			mPorts.Dispose();
		}
	}

	public class CRTests
	{
		const string Hud = Round.Hud, Ctrl = Round.Ctrl;

		/// <summary>
		/// Reads Me's prop list; First throws InvalidOperationException when no prop has that type.
		/// </summary>
		static CRProp PropOf(CRPropType type)
		{
			return CRGameInfo.mInstance.props.First(p => p.m_Proptype == type);
		}

		[Fact]
		public void TheLobbyChoosesTheTeamStartsAndRefreshesTheSession()
		{
			using (Round r = new Round(true, 1, false))
			{
				r.Me.Run("click " + Round.Lobby + "Robber)");
				Assert.Equal(CRTeamType.Robber, CRMultiplayerManager.mInstance.myPlayerInfo.mTeam);
				r.Me.Run("click " + Round.Lobby + "Cop)");
				Assert.Equal(CRTeamType.Cop, CRMultiplayerManager.mInstance.myPlayerInfo.mTeam);
				// Set before Refresh, so that the later entry of Me is announced under this nick.
				PlayerPrefs.SetString("LocalMultiplayerNickName", "Ann");
				r.Me.Run("click " + Round.Lobby + "Refresh)");
				// Refresh makes Me leave: the other player's chat reports the leave, and the lobby
				// then lists both players again.
				r.Until(() => string.Concat(r.Other.Run("show UIRoot/Panel(ChatText)/ChatText")).Contains("New Player Leave Game!"));
				r.Until(() => CRMultiplayerManager.mInstance.GetTmpPlayerList().Count == 2);
				// After Me's Start, the combined show output lists no line under the lobby panel,
				// because Me's lobby no longer shows.
				Assert.DoesNotContain(r.Me.Run("click " + Round.Lobby + "Start)", "show"), l => l.StartsWith("UIRoot/Panel(Lobby)"));
				r.Other.Run("click " + Round.Lobby + "Start)");
				r.Until(() => string.Concat(r.Other.Run("show UIRoot/Panel(ChatText)/ChatText")).Contains("Ann Enter Game!"));
			}
		}

		[Fact]
		public void OfThreePlayersTheServerIsTheOneCopAndThePortalShowsOnAll()
		{
			using (Round r = new Round(false, 2))
			{
				// One CRPlayerInfo for each of the three players, as seen in Me's scene.
				r.Until(() => UnityEngine.Object.FindObjectsOfType(typeof(CRPlayerInfo)).Length == 3);
				Assert.Equal(CRPlayerType.PlayerRobber, CRPlayer.mInstance.m_Playertype);
				// Me is a robber, so of the two other figures in Me's scene one is the cop and one
				// is a robber; the cop's info marks it as the server.
				Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(CRCop)));
				Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(CRRobber)));
				Assert.Equal(CRServerOrClient.Server, ((CRCop)UnityEngine.Object.FindObjectOfType(typeof(CRCop))).GetComponent<CRPlayerInfo>().mServerOrClient);
				Assert.Contains(Hud + "Label(Portal): label \"Enter the portal to start the game.\"", r.Me.Run("show " + Hud + "Label(Portal)"));
				Assert.Equal(new Vector3(0, 1, 6), Round.Position(r.Me.Run("find startroom/Entrance")));
			}
		}

		[Fact]
		public void ThePortalMovesEveryPlayerToItsStartAndTheTimerRunsOnAll()
		{
			using (Round r = new Round(true))
			{
				r.Portal();
				// The portal sends Me, the cop, to z 30, and the robber to z 60.
				Assert.Equal(new Vector3(0, 1, 30), CRPlayer.mInstance.transform.position);
				Assert.Equal(60, Round.Position(r.Other.Run("find ExampleCharacter")).z);
				// The cop walks 1.3 times as fast as a robber.
				Assert.Contains(Hud + "Label(Time): label \"14 : 5", r.Me.Run("stick 0 1", "wait 1", "stick 0 0", "wait 1", "show " + Hud + "Label(Time)")[0]);
				// From z 30, one second of stick gives 3.9, that is 1.3 times the 3 that one
				// second walks in the lone-session stick test; compared to 3 decimal places.
				Assert.Equal(33.9f, CRPlayer.mInstance.transform.position.z, 3);
			}
		}

		[Fact]
		public void TheHostsPropsAppearOnEveryDevice()
		{
			using (Round r = new Round(true))
			{
				string[] finds = { "find PropClub(Clone)", "find PropSword(Clone)", "find PropLadder(Clone)", "find PropValve(Clone)" };
				// Me is the cop and so the host; its game info holds 17 props, and three frames
				// carry the layout to the other player, whose find lines must then match Me's line
				// for line.
				Assert.Equal(17, CRGameInfo.mInstance.props.Count);
				r.Frames(3);
				Assert.Equal(r.Me.Run(finds), r.Other.Run(finds));
			}
		}

		[Fact]
		public void APickedPropFillsASlotItsButtonTakesItInHandAndUseDropsIt()
		{
			using (Round r = new Round(true))
			{
				r.Portal();
				// Walking onto a prop picks it up: the sword first, then the club.
				r.MoveMeTo(PropOf(CRPropType.PropSword).transform.position);
				r.MoveMeTo(PropOf(CRPropType.PropClub).transform.position);
				List<string> slots = r.Me.Run("frames 1", "show " + Hud + "Image Button(Prop1)", "show " + Hud + "Image Button(Prop2)");
				// The club, picked up last, takes Prop1, the sword takes Prop2 with a count of 1,
				// and the PropKuangS frame marks Prop1.
				Assert.Contains(Hud + "Image Button(Prop1)/Sprite: sprite club", slots);
				Assert.Contains(Hud + "Image Button(Prop2)/Sprite: sprite sword", slots);
				Assert.Contains(Hud + "Image Button(Prop2)/Label: label \"1\"", slots);
				Assert.Contains(Hud + "Image Button(Prop1)/Frame: sprite PropKuangS", slots);
				// Clicking Prop2 puts the sword in hand and moves the frame to that slot.
				r.Me.Run("click " + Hud + "Image Button(Prop2)", "frames 1");
				Assert.StartsWith(Round.Hand + "sword: active", r.Me.Run("find " + Round.Hand + "sword")[0]);
				Assert.Contains(Hud + "Image Button(Prop2)/Frame: sprite PropKuangS", r.Me.Run("show " + Hud + "Image Button(Prop2)"));
				// The dropped sword lies ahead and can be picked up again.
				List<string> dropped = r.Me.Run("click " + Ctrl + "RightTap)", "frames 1", "find " + Round.Hand + "hand", "show " + Hud + "Image Button(Prop2)");
				Assert.StartsWith(Round.Hand + "hand: active", dropped[0]);
				Assert.DoesNotContain(Hud + "Image Button(Prop2)/Sprite: sprite sword", dropped);
				Assert.Contains(CRGameInfo.mInstance.props, p => p.m_Proptype == CRPropType.PropSword && p.m_Propstate == CRPropState.PropInGround);
				// The sword was dropped 1.5 ahead, so a step of 1.5 picks it up and the count is 1
				// again.
				r.Me.Run("move ExampleCharacter 0 0 1.5", "frames 1");
				Assert.Equal(1, CRPlayer.mInstance.m_STProps[(int)CRPropType.PropSword].PropNum);
			}
		}

		[Fact]
		public void ADropOnAClientLiesOnTheHostWhereItFell()
		{
			using (Round r = new Round(true))
			{
				r.Portal();
				Vector3 robber = Round.Position(r.Other.Run("find ExampleCharacter"));
				// The extra 0.25 on x sets the robber just beside the sword; the move sends 0 for
				// y, so only x and z change.
				Vector3 d = PropOf(CRPropType.PropSword).transform.position - robber + new Vector3(0.25f, 0, 0);
				// The robber picks up the sword, selects it in Prop1 and drops it with RightTap.
				r.Other.Run(string.Format(CultureInfo.InvariantCulture, "move ExampleCharacter {0} 0 {1}", d.x, d.z), "frames 2", "click " + Hud + "Image Button(Prop1)", "click " + Ctrl + "RightTap)");
				// The robber's copy goes, and the host's lies 1.5 ahead of the robber.
				Vector3 at = robber + d + new Vector3(0, 0, 1.5f);
				// The host appends the dropped copy last; z is awaited first and then the whole
				// position is compared, for example sword (x, y, z) gives (x + 0.25, y, z + 1.5).
				r.Until(() => CRGameInfo.mInstance.props.Last().transform.position.z == at.z);
				Assert.Equal(at, CRGameInfo.mInstance.props.Last().transform.position);
			}
		}

		static string Heart(List<string> shown, int n)
		{
			// The "):" after the number keeps blood1 from matching blood10; Single throws unless
			// exactly one line matches, and the last word is the heart's state, such as "Full",
			// "Half" or "Empty".
			return shown.Single(l => l.StartsWith(Hud + "Hearts/Sprite (blood" + n + "):")).Split(' ').Last();
		}

		[Fact]
		public void HitsTakeHeartsByTheTeamRuleAKillShowsYouDieAndRespawnRefillsThem()
		{
			using (Round r = new Round(true))
			{
				r.Portal();
				string hearts = "show " + Hud + "Hearts";
				Func<Vector3> robber = () => Round.Position(r.Other.Run("find ExampleCharacter"));
				// Me stands 1.2 behind the robber along z, and three frames pass so that the
				// robber sees Me there before the attack.
				r.MoveMeTo(robber() - new Vector3(0, 0, 1.2f));
				r.Frames(3);
				r.Me.Run("click " + Ctrl + "Fire)");
				// A bare hand leaves heart 10 empty, heart 9 half and heart 8 full.
				r.Until(() => Heart(r.Other.Run(hearts), 9) == "Half");
				Assert.Equal("Full", Heart(r.Other.Run(hearts), 8));
				Assert.Equal("Empty", Heart(r.Other.Run(hearts), 10));
				// Picking up the sword on the way changes Me's weapon for the next hit, which
				// leaves heart 3 half.
				r.MoveMeTo(PropOf(CRPropType.PropSword).transform.position);
				r.MoveMeTo(robber() - new Vector3(0, 0, 1.2f));
				r.Me.Run("click " + Ctrl + "Fire)");
				r.Until(() => Heart(r.Other.Run(hearts), 3) == "Half");
				// A second sword hit after 0.6 seconds kills the robber: the robber gets the
				// YouDie panel, and Me plays the enemy-death sound.
				r.Me.Run("wait 0.6", "click " + Ctrl + "Fire)");
				r.Until(() => r.Other.Run("show UIRoot/Panel(YouDie)").Contains("UIRoot/Panel(YouDie)/Label(YouDie): label \"You Die!\""));
				r.Until(() => r.Me.Run("show").Contains("sound EnemyDieAudio EnemyDie"));
				r.Other.Run("click UIRoot/Panel(YouDie)/Image Button(Respawn)");
				Assert.Equal("Full", Heart(r.Other.Run(hearts), 10));
				// The robber's figure follows again after the respawn; a robber's hand takes a fifth from the cop.
				Vector3 back = robber();
				// Waits until Me's robber figure has reached the robber's new place before the
				// offset is computed from it.
				r.Until(() => ((CRRobber)UnityEngine.Object.FindObjectOfType(typeof(CRRobber))).transform.position == back);
				// Places the robber 1.2 before the cop on z; the move sends 0 for y.
				Vector3 d = CRPlayer.mInstance.transform.position - new Vector3(0, 0, 1.2f) - back;
				r.Other.Run(string.Format(CultureInfo.InvariantCulture, "move ExampleCharacter {0} 0 {1}", d.x, d.z));
				r.Frames(3);
				r.Other.Run("click " + Ctrl + "Fire)");
				r.Until(() => CRPlayer.mInstance.getBlood() == 96);
			}
		}

		[Fact]
		public void TheRobberTakesTheRoomBowFromEveryDevice()
		{
			using (Round r = new Round(false))
			{
				// The room bow lies 3 to the left of the robber's start, as in the bow test below.
				r.Me.Run("move ExampleCharacter -3 0 0");
				// A find of an object that is gone replies with a line that starts with "error",
				// so both scenes must have lost the bow.
				r.Until(() => r.Me.Run("find startroom/Bow")[0].StartsWith("error") && r.Other.Run("find startroom/Bow")[0].StartsWith("error"));
			}
		}

		[Fact]
		public void KnockingAValveOpensItsDoorOnBothDevices()
		{
			using (Round r = new Round(false))
			{
				r.Portal();
				// At z 98.2 beside Door1, a RightTap with no prop in hand knocks the valve and
				// plays the door sound.
				r.MoveMeTo(new Vector3(0, 1, 98.2f));
				Assert.Contains("sound ExampleCharacter Door", r.Me.Run("click " + Ctrl + "RightTap)", "show"));
				string leaf = "find Skookum-house1/doors/Door1/Leaf";
				// Door1's leaf ends at (3.0, 1.5, 100.0) on both players, while Door2's leaf stays
				// at (6.5, 1.0, 100.0).
				r.Until(() => r.Me.Run(leaf)[0].Contains("(3.0, 1.5, 100.0)"));
				Assert.Contains("(3.0, 1.5, 100.0)", r.Other.Run(leaf)[0]);
				Assert.Contains("(6.5, 1.0, 100.0)", r.Me.Run("find Skookum-house1/doors/Door2/Leaf")[0]);
			}
		}

		[Fact]
		public void AValveAndALadderFitTheirSocketsTheValveOpensDoor2AndTheLadderClimbs()
		{
			using (Round r = new Round(false))
			{
				r.Portal();
				r.MoveMeTo(PropOf(CRPropType.PropValve).transform.position);
				r.MoveMeTo(PropOf(CRPropType.PropLadder).transform.position);
				// The slot button of a prop type is its position in m_Propslist plus 1, since the
				// buttons are numbered from Prop1: a valve at index 0 gives Prop1.
				Func<CRPropType, string> slot = t => "click " + Hud + "Image Button(Prop" + (CRPlayer.mInstance.m_Propslist.IndexOf(CRPlayer.mInstance.m_STProps[(int)t]) + 1) + ")";
				r.Me.Run("frames 1", slot(CRPropType.PropValve), "frames 1");
				r.MoveMeTo(new Vector3(10, 1, 98.2f));
				// At the socket at x 10, the first RightTap makes the valve show and the second
				// one turns it, which moves Door2's leaf to (6.0, 1.5, 100.0) on both players.
				r.Me.Run("click " + Ctrl + "RightTap)");
				r.Until(() => Player.Lookup("ValveStaticBox/ValvePositioner1/Valve").GetComponent<MeshRenderer>().enabled);
				r.Me.Run("click " + Ctrl + "RightTap)");
				string leaf = "find Skookum-house1/doors/Door2/Leaf";
				r.Until(() => r.Me.Run(leaf)[0].Contains("(6.0, 1.5, 100.0)") && r.Other.Run(leaf)[0].Contains("(6.0, 1.5, 100.0)"));
				r.Me.Run(slot(CRPropType.PropLadder), "frames 1");
				// The ladder socket lies at x 20; after a RightTap the ladder is visible, and Me
				// steps onto it at z 100.
				r.MoveMeTo(new Vector3(20, 1, 98.2f));
				r.Me.Run("click " + Ctrl + "RightTap)");
				r.Until(() => Player.Lookup("LadderStaticBox/Ladder1").GetComponent<CRLadder>().isVisible);
				r.MoveMeTo(new Vector3(20, 1, 100));
				// Held up, the stick climbs to the ladder's top, then off it and down.
				Assert.Equal(4, Round.Position(r.Me.Run("stick 0 1", "wait 1", "find ExampleCharacter")).y);
				Assert.True(Round.Position(r.Me.Run("wait 1.1", "find ExampleCharacter")).y > 6.5f);
				Vector3 off = Round.Position(r.Me.Run("wait 3", "find ExampleCharacter"));
				Assert.True(off.y == 1 && off.z > 101);
			}
		}

		[Fact]
		public void BreakingAPropBoxDropsAPropThatCanBePickedUp()
		{
			using (Round r = new Round(true))
			{
				r.Portal();
				Vector3 robber = Round.Position(r.Other.Run("find ExampleCharacter"));
				// Moves the robber to x 30, z 98.8 by sending the difference, then attacks the box
				// there.
				r.Other.Run(string.Format(CultureInfo.InvariantCulture, "move ExampleCharacter {0} 0 {1}", 30 - robber.x, 98.8f - robber.z), "frames 1", "click " + Ctrl + "Fire)");
				int seed = 0;
				// Range(1, 4) gives 1, 2 or 3; this looks for a seed whose first draw is 2.
				while (true) { UnityEngine.Random.seed = seed; if (UnityEngine.Random.Range(1, 4) == 2) break; seed++; }
				int props = CRGameInfo.mInstance.props.Count;
				// The condition runs before each frame and resets the seed, so a Range(1, 4) drawn
				// first in the host's next frame gives 2.
				r.Until(() => { UnityEngine.Random.seed = seed; return CRGameInfo.mInstance.props.Count > props; });
				Assert.Equal(CRLifeState.Died, Player.Lookup("PropBoxs/PropBox1").GetComponent<CRPropBox>().PropBoxLifeState);
				r.Frames(3);
				// A step of 1.2 forward picks up the dropped prop, and the robber's Prop1 sprite
				// then stops being Null.
				r.Other.Run("move ExampleCharacter 0 0 1.2");
				r.Until(() => !r.Other.Run("show " + Hud + "Image Button(Prop1)/Sprite").Contains(Hud + "Image Button(Prop1)/Sprite: sprite Null"));
			}
		}

		[Fact]
		public void TheBowShowsItsArrowsAndSpendsThemOnceTheRoundRuns()
		{
			using (Session s = new Session("CRScene1"))
			{
				string arrows = "show " + Hud + "arrowAmount";
				// Without a round, a lone session shows no arrow count until the bow is taken.
				Assert.DoesNotContain(s.Run(arrows), l => l.Contains("arrowAmount"));
				// Taking the bow and firing before the round runs leaves 100 of 100 arrows.
				Assert.Contains(Hud + "arrowAmount: label \"100 | 100\"", s.Run("move ExampleCharacter -3 0 0", "frames 1", "click " + Ctrl + "Fire)", arrows));
				// The entrance message starts the round; after it, each shot uses an arrow.
				s.Run("send CRMultiplayerManager SetEntranceDoorOpenOrClose null", "wait 1");
				Assert.Contains(Hud + "arrowAmount: label \"99 | 100\"", s.Run("click " + Ctrl + "Fire)", "frames 1", arrows));
			}
		}

		[Fact]
		public void ARobberAtTheEscapeWinsWithItsSoundAndTheCopLoses()
		{
			using (Round r = new Round(false))
			{
				r.Portal();
				r.Me.Run("show");
				// Walking to z 200 reaches the escape.
				r.MoveMeTo(new Vector3(0, 1, 200));
				List<string> mine = r.Me.Run("show");
				Assert.Contains("UIRoot/Panel(YouWin)/Label(YouWin): label \"You Win!\"", mine);
				Assert.Contains("sound CRGame Win", mine);
				r.Until(() => r.Other.Run("show").Contains("sound CRGame Lose"));
				Assert.Contains("UIRoot/Panel(YouLose)/Label(YouLose): label \"You Lose!\"", r.Other.Run("show UIRoot/Panel(YouLose)"));
			}
		}

		[Fact]
		public void WhenTheHostLeavesTheRobbersWin()
		{
			using (Round r = new Round(false, 2))
			{
				r.Portal();
				// The others took the ports after Me's, in order.
				CRMultiplayerManager m = CRMultiplayerManager.mInstance;
				// Peer ids are integers, and the others took ports in order after Me's, so the
				// host's index in Others is its id minus Me's id minus 1: with Me at 1 and the
				// host at 3, this is Others[1].
				r.Others[int.Parse(m.serverPeerId) - int.Parse(m.myPlayerInfo.mId) - 1].Vanish();
				// Me is still connected to the other robber, which runs no frame here.
				for (int i = 0; !r.Me.Run("frames 1", "show UIRoot/Panel(YouWin)").Contains("UIRoot/Panel(YouWin)/Label(YouWin): label \"You Win!\""); i++)
				{
					Assert.True(i < 300, "timed out");
					Thread.Sleep(20);
				}
			}
		}

		[Fact]
		public void WhenTheRoundTimeRunsOutTheCopWinsAndRestartBeginsANewRound()
		{
			float full = CRMultiplayerManager.CR_MAX_GAME_ROUND_TIME;
			// The round time is static and shared by every test, so it is restored in finally.
			CRMultiplayerManager.CR_MAX_GAME_ROUND_TIME = 2;
			try
			{
				using (Round r = new Round(true))
				{
					r.Portal();
					r.Until(() => r.Me.Run("show").Contains("sound CRGame Win"));
					// The cop wins when the time runs out, and its timer stops at "0 : 0".
					Assert.Contains(Hud + "Label(Time): label \"0 : 0\"", r.Me.Run("show " + Hud + "Label(Time)"));
					r.Until(() => r.Other.Run("show UIRoot/Panel(YouLose)").Contains("UIRoot/Panel(YouLose)/Label(YouLose): label \"You Lose!\""));
					// Restart reloads CRScene1; Me's lobby then offers Start again and lists both
					// players.
					Assert.Contains("scene CRScene1", r.Me.Run("click UIRoot/Panel(YouWin)/Image Button(CRRestart)"));
					Assert.Contains(Round.Lobby + "Start): button enabled", r.Me.Run("show UIRoot/Panel(Lobby)"));
					r.Until(() => CRMultiplayerManager.mInstance.GetTmpPlayerList().Count == 2);
				}
			}
			finally { CRMultiplayerManager.CR_MAX_GAME_ROUND_TIME = full; }
		}

		[Fact]
		public void ChatShowsTheNickAndTextOnTheOtherDevice()
		{
			using (Round r = new Round(true))
			{
				// The nick is read from PlayerPrefs and appears on the other player as "Ann :
				// hello all".
				PlayerPrefs.SetString("LocalMultiplayerNickName", "Ann");
				r.Me.Run("click " + Ctrl + "Chat)", "type UIRoot/Panel(Chat)/Input(Chat) hello all");
				r.Until(() => string.Concat(r.Other.Run("show UIRoot/Panel(ChatText)/ChatText")).Contains("Ann : hello all"));
			}
		}

		[Fact]
		public void TheOtherPlayersFigureFollowsItsMovesAttacksAndWeapon()
		{
			using (Round r = new Round(true))
			{
				r.Portal();
				Vector3 robber = Round.Position(r.Other.Run("find ExampleCharacter"));
				// No offset is added here, so the robber stands on the sword, picks it up and then
				// attacks.
				Vector3 d = PropOf(CRPropType.PropSword).transform.position - robber;
				r.Other.Run(string.Format(CultureInfo.InvariantCulture, "move ExampleCharacter {0} 0 {1}", d.x, d.z), "frames 2", "click " + Ctrl + "Fire)");
				CRRobber figure = (CRRobber)UnityEngine.Object.FindObjectOfType(typeof(CRRobber));
				Animation hand = figure.transform.Find("Capsule/handother/handright").GetComponent<Animation>();
				// The figure is looked up once; the test waits until it stands where the robber
				// moved and its right hand plays Attack_1, with the sword shown and the bare hand
				// hidden.
				r.Until(() => figure.transform.position == robber + d && hand.IsPlaying("Attack_1"));
				Assert.True(figure.transform.Find("Capsule/handother/handright/sword").gameObject.activeSelf);
				Assert.False(figure.transform.Find("Capsule/handother/handright/hand").gameObject.activeSelf);
			}
		}

		[Fact]
		public void TheStickWalksTheDragTurnsAndTheJumpButtonJumpsFromTheGroundOnly()
		{
			using (Session s = new Session("CRScene1"))
			{
				// Runs the given commands, appends a find of the character, and returns the
				// position it reports.
				Func<string[], Vector3> at = c => Round.Position(s.Run(c.Append("find ExampleCharacter").ToArray()));
				// One second of full forward stick walks 3 along z.
				Assert.Equal(new Vector3(0, 1, 3), at(new[] { "stick 0 1", "wait 1", "stick 0 0", "frames 1" }));
				Assert.Equal(3.1f, at(new[] { "stick 0 1", "click " + Ctrl + "Fire)", "stick 0 0" }).z, 3);
				// A drag of 100 turns the body, so the next forward walk goes toward positive x.
				Assert.True(at(new[] { "drag 100 0", "stick 0 1", "wait 1", "stick 0 0", "frames 1" }).x > 1);
				// Of two dragging fingers the first lifts: the second goes on from its own place.
				Transform body = CRPlayer.mInstance.transform;
				// The host empties Input.Touches after each frame, so each frame's touches are
				// added anew: two fingers at x 600 and 800, then at 610 and 810.
				foreach (int x in new[] { 600, 610 })
				{
					UnityEngine.Input.Touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(x, 100) });
					UnityEngine.Input.Touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(x + 200, 100) });
					s.Run("frames 1");
				}
				float turned = body.localEulerAngles.y;
				// Only the second finger is left, at 820, and the yaw must stay the same in this
				// frame.
				UnityEngine.Input.Touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(820, 100) });
				s.Run("frames 1");
				Assert.Equal(turned, body.localEulerAngles.y);
				// The buttons work again once their script is enabled again.
				CRUIEventInteract buttons = (CRUIEventInteract)UnityEngine.Object.FindObjectOfType(typeof(CRUIEventInteract));
				buttons.enabled = false;
				buttons.enabled = true;
				// One Jump lifts the character to y 1.4; a second Jump in the air does not lift it
				// higher, and three frames later it stands at y 1 again.
				Assert.Equal(1.4f, at(new[] { "click " + Ctrl + "Jump)" }).y, 3);
				Assert.True(at(new[] { "click " + Ctrl + "Jump)" }).y < 1.4f);
				Assert.Equal(1, at(new[] { "frames 3" }).y);
			}
		}

		[Fact]
		public void ADeadPlayerCannotAttackUntilTheRespawn()
		{
			using (Session s = new Session("CRScene1"))
			{
				// Sends Me's character a damage message; Fire then plays no attack sound until the
				// Respawn button is pressed and half a second has passed.
				s.Run("send ExampleCharacter DamageToPlayerStrOnline 9@150", "show");
				Assert.DoesNotContain("sound hand Attack", s.Run("click " + Ctrl + "Fire)", "show"));
				s.Run("click UIRoot/Panel(YouDie)/Image Button(Respawn)", "wait 0.5");
				Assert.Contains("sound hand Attack", s.Run("click " + Ctrl + "Fire)", "show"));
			}
		}

		[Fact]
		public void APhotonMessageActsOnEveryPeerItNames()
		{
			using (Session s = new Session("CRScene1"))
			{
				CRMultiplayerManager m = CRMultiplayerManager.mInstance;
				// After a call that names no peer the field reads 255, and after a call whose peer
				// list includes Me's id it reads 1.
				m.TransOnlineMessageToObject(new string[0], m.name, "SetEntranceDoorOpenOrClose", "null", false);
				Assert.Equal(255, m.mEDoorOpenOrClose);
				m.TransOnlineMessageToObject(new[] { "1", m.myPlayerInfo.mId }, m.name, "SetEntranceDoorOpenOrClose", "null", false);
				Assert.Equal(1, m.mEDoorOpenOrClose);
			}
		}

		[Fact]
		public void SyncStringsReadBackUnderACommaCulture()
		{
			CultureInfo was = CultureInfo.CurrentCulture;
			// de-DE writes decimal commas, and the position (1.5, 1.0, 2.5) in the sync string
			// must still be read with points; the culture is restored in finally.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				using (Session s = new Session("CRScene1"))
				{
					string info = "0&1@0&0@0@0_0@0_0@4&(1.5, 1.0, 2.5)&1@5";
					Assert.Equal("PropSword(Clone): active at (1.5, 1.0, 2.5) [BoxCollider, CRProp, Rigidbody, MeshRenderer]",
						s.Run("send CRMultiplayerManager ServerGameInfoToLocation " + info, "find PropSword(Clone)").Single());
				}
			}
			finally { CultureInfo.CurrentCulture = was; }
		}
	}
}
