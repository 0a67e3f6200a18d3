/*
 * Tests the multiplayer select screen: local map choice, the guide, room settings, and the
 * world-wide room list with its joins and refusals. This process plays one player through Session,
 * and OtherPlayer players create or fill the rooms, with CreateRoom walking a creator through the
 * room screen. Each test reserves its own port block in mPorts; Dispose closes the loopback
 * endpoint, then restores the port setting. Room reads the listed room's button path and label
 * from show's output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	/// <summary>The multiplayer select screen. This process is one player; the others are player
	/// processes (Play.dll) started on the same loopback ports, each in its own folder.</summary>
	public class SelectTests : IDisposable
	{
		const string Sel = "UIRoot/Panel(Select)/", Guide = "UIRoot/Panel(Guide)/", Local = Sel + "Local/";
		const string Rooms = Sel + "WorldWide/RoomChoice/", Create = Sel + "WorldWide/RoomCreate/", List = Sel + "WorldWide/RoomList/Table/";
		/// <summary>
		/// Open is a complete click command for the world-wide choice; the others are path
		/// prefixes.
		/// </summary>
		const string Open = "click " + Sel + "Choice/Image Button(WorldWide)", Loading = Sel + "Loading/Label(Loading)";

		/// <summary>The creator creates a room on the map after that many MapNext clicks and loads its map.</summary>
		static void CreateRoom(OtherPlayer creator, int nextMaps, params string[] settings)
		{
			creator.Run(Open, "click " + Rooms + "Image Button(Create)");
			creator.Run(Enumerable.Repeat("click " + Create + "Image Button(MapNext)", nextMaps).Concat(settings).ToArray());
			// With no MapNext click the map is FreeRun3_1, and each click moves one map further,
			// so 3 clicks give FreeRun6_1; the settings run after the map steps and before Start.
			Assert.Contains("scene FreeRun" + (nextMaps + 3) + "_1", creator.Run("click " + Create + "Image Button(Start)"));
		}

		/// <summary>Each test's players meet on their own ports.</summary>
		readonly Session.Ports mPorts = Session.FreshPorts();

		public void Dispose()
		{
			Loopback.Close();
			mPorts.Dispose();
		}

		/// <summary>The path of the listed room's button, and its label.</summary>
		static string Room(Session s, out string label)
		{
			// Single throws unless exactly one label line is listed, so this also checks that
			// there is a single room. From a line such as …/Room(X)/Label: label "…", label keeps
			// everything from the first quote, and the result is everything before /Label:.
			string line = s.Run("show " + List).Single(l => l.Contains(": label"));
			label = line.Substring(line.IndexOf('"'));
			return line.Substring(0, line.IndexOf("/Label:"));
		}

		[Fact]
		public void BackReturnsToTheMainMenu()
		{
			using (Session s = new Session("MultiplayerSelect"))
				Assert.Contains("scene MainMenu", s.Run("click " + Sel + "Choice/Image Button(Back)", "wait 0.5"));
		}

		[Fact]
		public void GuidePagesTurnBothWaysAndTheGuideCloses()
		{
			using (Session s = new Session("MultiplayerSelect"))
			{
				s.Run("click " + Sel + "Choice/Image Button(Guide)");
				// While the guide is open, the select panel prints nothing.
				Assert.Empty(s.Run("show " + Sel));
				string page = "show " + Guide + "GuideTexture", next = "click " + Guide + "Image Button(Next)", pre = "click " + Guide + "Image Button(Pre)";
				// Only the show commands print, one line each, so four names come back: Next from
				// page 2 wraps to page 1, and Pre from page 1 wraps to page 2.
				List<string> pages = new[] { page, next, page, next, page, pre, page }.SelectMany(c => s.Run(c)).ToList();
				Assert.Equal(new[] { "Guide_1", "Guide_2", "Guide_1", "Guide_2" }, pages.Select(l => l.Split(' ').Last()));
				s.Run("click " + Guide + "Image Button(Back)");
				Assert.Empty(s.Run("show " + Guide));
				Assert.NotEmpty(s.Run("show " + Sel + "Choice"));
			}
		}

		[Fact]
		public void LocalWifiMapsStepBothWaysAndStart()
		{
			using (Session s = new Session("MultiplayerSelect"))
			{
				// MapPre from the initial map goes to FreeRun7, two MapNext from there reach
				// FreeRun4, and Start loads that map within 0.6 s.
				s.Run("click " + Sel + "Choice/Image Button(Local)", "click " + Local + "Image Button(MapPre)");
				Assert.Contains(Local + "Texture(Map): texture MapFreeRun7", s.Run("show " + Local));
				s.Run("click " + Local + "Image Button(MapNext)", "click " + Local + "Image Button(MapNext)");
				Assert.Contains(Local + "Texture(Map): texture MapFreeRun4", s.Run("show " + Local));
				Assert.Contains("scene FreeRun4", s.Run("click " + Local + "Image Button(Start)", "wait 0.6"));
			}
		}

		[Fact]
		public void StrongholdIsOfferedOnlyOnItsMapsAndThePlayerCountStaysWithin2To12()
		{
			using (Session s = new Session("MultiplayerSelect"))
			{
				s.Run(Open, "click " + Rooms + "Image Button(Create)");
				List<string> offered = new List<string>();
				// Steps through ten maps; the Stronghold checkbox prints as off only on maps that
				// offer it, and there the map texture's name is recorded.
				for (int i = 0; i < 10; i++)
				{
					List<string> shown = s.Run("show " + Create);
					if (shown.Contains(Create + "Mode/Checkbox(Stronghold): checkbox off")) offered.Add(shown.First(l => l.Contains("Texture(Map)")).Split(' ').Last());
					// Stronghold chosen on FreeRun6_1 falls back to team deathmatch on the next map.
					if (i == 3) s.Run("check " + Create + "Mode/Checkbox(Stronghold)");
					s.Run("click " + Create + "Image Button(MapNext)");
				}
				Assert.Equal(new[] { "MapFreeRun6", "MapFreeRun8", "MapFreeRun9", "MapFreeRun10", "MapFreeRun11", "MapFreeRun12" }, offered);
				string max = "show " + Create + "Label(MaxPlayers)";
				// From the default of 8, six MaxSub clicks reach 2 and the seventh stays there;
				// ten MaxAdd clicks then reach 12 and the eleventh stays there. Only the show
				// prints, so Single gets the label line.
				Assert.Contains("\"Max Players: 2\"", s.Run(Enumerable.Repeat("click " + Create + "Image Button(MaxSub)", 7).Append(max).ToArray()).Single());
				Assert.Contains("\"Max Players: 12\"", s.Run(Enumerable.Repeat("click " + Create + "Image Button(MaxAdd)", 11).Append(max).ToArray()).Single());
			}
		}

		[Fact]
		public void ARoomCreatedByOnePlayerIsListedAndJoinedFromTheListOrByQuickJoin()
		{
			using (OtherPlayer creator = new OtherPlayer("MultiplayerSelect"))
			using (Session s = new Session("MultiplayerSelect"))
			{
				CreateRoom(creator, 3, "check " + Create + "Mode/Checkbox(Stronghold)");
				s.Run(Open);
				string room = Room(s, out string label);
				// The list label gives players over maximum, the map and the mode.
				Assert.EndsWith("  1/8  FreeRun6_1  Stronghold\"", label);
				Assert.Contains("scene FreeRun6_1", s.Run("click " + room));

				// Back on the select screen the player has left the room, and quick join finds it.
				s.Run("load MultiplayerSelect", Open);
				Room(s, out label);
				Assert.Contains("1/8", label);
				Assert.Contains("scene FreeRun6_1", s.Run("click " + Rooms + "Image Button(QuickStart)"));
			}
		}

		[Fact]
		public void AFullRoomIsRefusedFromTheListFromItsHolderAndByQuickJoin()
		{
			using (OtherPlayer creator = new OtherPlayer("MultiplayerSelect"))
			using (OtherPlayer second = new OtherPlayer("MultiplayerSelect"))
			using (Session s = new Session("MultiplayerSelect"))
			{
				// Six MaxSub clicks set the room's maximum to 2, on FreeRun3_1.
				CreateRoom(creator, 0, Enumerable.Repeat("click " + Create + "Image Button(MaxSub)", 6).ToArray());
				s.Run(Open);
				string room = Room(s, out string label);
				Assert.Contains("1/2", label);
				// The second player fills the room by quick join, while this player's list still
				// reads 1/2.
				Assert.Contains("scene FreeRun3_1", second.Run(Open, "click " + Rooms + "Image Button(QuickStart)"));

				// This list still says 1/2: the room's holder refuses the join.
				s.Run("click " + room);
				Assert.Equal(Loading + ": label \"Selected Room Is Full!\"", s.Run("show " + Loading).Single());
				// After the 3 s message the list shows 2/2; from then on, clicking the room or
				// quick join is met with a tip.
				s.Run("wait 3.1");
				Room(s, out label);
				Assert.Contains("2/2", label);
				s.Run("click " + room);
				Assert.Contains("\"<Tips: Selected room is full...>\"", s.Run("show " + Rooms + "Label(JoinTips)").Single());
				s.Run("click " + Rooms + "Image Button(QuickStart)");
				Assert.Contains("\"<Tips: All rooms are full...>\"", s.Run("show " + Rooms + "Label(JoinTips)").Single());
			}
		}

		[Fact]
		public void QuickJoinWithoutRoomsShowsItsTipForThreeSeconds()
		{
			using (Session s = new Session("MultiplayerSelect"))
			{
				s.Run(Open, "click " + Rooms + "Image Button(QuickStart)");
				string tips = "show " + Rooms + "Label(JoinTips)";
				Assert.Contains("\"<Tips: No room created...>\"", s.Run(tips).Single());
				s.Run("wait 3");
				// After 3 s the tips label is empty again.
				Assert.Contains("\"\"", s.Run(tips).Single());
			}
		}

		[Fact]
		public void ATakenRoomNameIsRefusedAndTheListComesBack()
		{
			using (Session s = new Session("MultiplayerSelect"))
			using (OtherPlayer creator = new OtherPlayer("MultiplayerSelect", null, File.ReadAllLines(Path.Combine(s.Folder, "playerprefs.txt"))))
			{
				CreateRoom(creator, 0);
				s.Run(Open, "click " + Rooms + "Image Button(Create)", "click " + Create + "Image Button(Start)");
				Assert.Equal(Loading + ": label \"Room Name Already Exist!\"", s.Run("show " + Loading).Single());
				s.Run("wait 3.1");
				Room(s, out string label);
				Assert.Contains("1/8", label);
			}
		}

		[Fact]
		public void AJoinWithoutAnswerTimesOut()
		{
			using (OtherPlayer creator = new OtherPlayer("MultiplayerSelect"))
			using (Session s = new Session("MultiplayerSelect"))
			{
				CreateRoom(creator, 0);
				s.Run(Open);
				string room = Room(s, out _);
				// After Vanish the creator never answers the join, which times out by 16 s; 3.1 s
				// later the list is empty and the room choice panel is back.
				creator.Vanish();
				s.Run("click " + room, "wait 16");
				Assert.Equal(Loading + ": label \"Connection timeout...\"", s.Run("show " + Loading).Single());
				s.Run("wait 3.1");
				Assert.Empty(s.Run("show " + List));
				Assert.NotEmpty(s.Run("show " + Rooms));
			}
		}
	}
}
