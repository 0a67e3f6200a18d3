// The first-person rounds: the single-player maps FreeRun and FreeRun2, the local wifi maps
// FreeRun3..FreeRun7 and the world-wide maps FreeRun3_1..FreeRun12_1.
using System.Linq;
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>The world-wide maps that offer the stronghold mode (MultiplayerSelectDirector.isCurMapSupportThisMode).</summary>
		static readonly string[] StrongholdMaps = { "FreeRun6_1", "FreeRun8_1", "FreeRun9_1", "FreeRun10_1", "FreeRun11_1", "FreeRun12_1" };

		/// <summary>
		/// Puts an AudioSource on the object Kit.Obj gives for name and loads clip into it; Round
		/// calls it once for each of its three sounds.
		/// </summary>
		static void Sound(string name, string clip)
		{
			Kit.Obj(name).Add<AudioSource>().clip = Kit.Clip(clip);
		}

		/// <summary>
		/// One builder serves all seventeen round scenes. Because Round takes a parameter,
		/// RegisterAll invokes it with the scene's name, and every difference between maps below
		/// comes from that string.
		/// </summary>
		[Scene("FreeRun", "FreeRun2", "FreeRun3", "FreeRun4", "FreeRun5", "FreeRun6", "FreeRun7", "FreeRun3_1", "FreeRun4_1",
			"FreeRun5_1", "FreeRun6_1", "FreeRun7_1", "FreeRun8_1", "FreeRun9_1", "FreeRun10_1", "FreeRun11_1", "FreeRun12_1")]
		static void Round(string map)
		{
			// Traced: "FreeRun" gives multi false and mode Single; "FreeRun2" gives multi false
			// and mode Team; "FreeRun5" gives multi true and world false; "FreeRun9_1" gives multi
			// true and world true. Every multi map, wifi or world-wide, gets
			// Game.Mode.LocalOnline; only the manager's multiplayerMode below tells the two apart.
			bool multi = map != "FreeRun" && map != "FreeRun2", world = map.EndsWith("_1");
			// First, so that the team is chosen before the HUD and the player start.
			Kit.Obj("Game").Add<Game>().gameMode = !multi ? (map == "FreeRun" ? Game.Mode.Single : Game.Mode.Team) : Game.Mode.LocalOnline;
			// Multiplayer maps get a CNRMultiplayerManager with a PhotonView on the same object.
			// It is set to Photon cloud for the _1 maps and to local wifi for FreeRun3..FreeRun7.
			if (multi)
			{
				GameObject manager = Kit.Obj("CNRMultiplayerManager");
				manager.Add<PhotonView>();
				manager.Add<CNRMultiplayerManager>().multiplayerMode = world ? MultiMode.PhotonCloudOnline : MultiMode.WifiLocalMultiplayer;
			}

			GameObject root = Kit.UIRoot();
			GameObject hud = Kit.Panel(root, "Panel(HUD)");
			// The HUD labels read int slots 1, 2, 3 and 5 of UIDataReader. The blood bar is a
			// sprite reader on the "Blood" sprite, bound to its own IntData_Blood slot.
			Reader(hud, "Label(Blood)", UIDataReader.IntDataName.IntData_1);
			Reader(hud, "Sprite(Blood)", UIDataReader.IntDataName.IntData_Blood, "Blood");
			Reader(hud, "Label(Kills)", UIDataReader.IntDataName.IntData_2);
			Reader(hud, "Label(Lives)", UIDataReader.IntDataName.IntData_3);
			Reader(hud, "Label(Coins)", UIDataReader.IntDataName.IntData_5);
			// Seconds, Bullets and the weapon sprite get no reader here.
			Kit.Label(hud, "Seconds");
			Kit.Label(hud, "Bullets");
			Kit.Sprite(hud, "SwitchButtonBackground", "Deagle");
			Kit.Obj("NGUI", root).Add<NGUI>();
			// The HUD's message slot is IntData_CNRMsg on multiplayer maps and Nil on the two
			// single-player ones. The returned director is what ResultList hands the result list
			// to.
			UIMenuDirector director = Hud(root, multi ? UIDataReader.IntDataName.IntData_CNRMsg : UIDataReader.IntDataName.Nil,
				UIButtonEventKit.ButtonName.FpsFire, UIButtonEventKit.ButtonName.Reload, UIButtonEventKit.ButtonName.SwitchLeft, UIButtonEventKit.ButtonName.SwitchRight);

			UIPopMessageDirector pop = Kit.Obj("PopMessage", root).Add<UIPopMessageDirector>();
			// Three pop-message prefabs are built in the order Coin, Exp, KillInfo. Each gets a
			// UIPopMessagePrefab carrying its tag and one label, stored in the field matching the
			// tag, so KillInfo, the only remaining tag, lands in killInfoNumLabel.
			pop.messagePrefabs = new[] { UIPopMessagePrefab.MessageTag.Coin, UIPopMessagePrefab.MessageTag.Exp, UIPopMessagePrefab.MessageTag.KillInfo }.Select(tag =>
			{
				GameObject prefab = Engine.Prefab(Kit.Obj("PopMessage(" + tag + ")"));
				UIPopMessagePrefab p = prefab.Add<UIPopMessagePrefab>();
				p.messageTag = tag;
				UILabel label = Kit.Label(prefab, "Label(" + tag + ")");
				if (tag == UIPopMessagePrefab.MessageTag.Coin) p.coinNumLabel = label;
				else if (tag == UIPopMessagePrefab.MessageTag.Exp) p.expNumLabel = label;
				else p.killInfoNumLabel = label;
				return prefab;
			}).ToArray();

			// The team readers, the ping sprite (world maps only) and the result list exist only
			// in multiplayer rounds. ResultList looks Panel(Result) up by path under UIRoot, so it
			// must run after the UI tree is built.
			if (multi)
			{
				Reader(hud, "Label(Team)", UIDataReader.IntDataName.IntData_Team);
				Reader(hud, "Sprite(TeamLogo)", UIDataReader.IntDataName.IntData_TeamLogo, "player2");
				if (world) Kit.Sprite(hud, "Sprite(Ping)", "ping_0").gameObject.Add<PhotonPingShow>();
				ResultList(director);
			}

			GameObject player = Kit.Obj("ExampleCharacter");
			player.tag = "Player";
			// With the CharacterController's default height of 2, a centre of (0, 1, 0) puts the
			// capsule's bottom at the player's origin.
			player.Add<CharacterController>().center = new Vector3(0, 1, 0);
			player.Add<PlayerLogic>();
			BloodScript blood = player.Add<BloodScript>();
			blood.name = "Player";
			blood.blood_red = Kit.Tex("blood_red");
			blood.blood_black = Kit.Tex("blood_black");
			player.Add<Sliderotate>();
			// The camera hangs under LookObject, 0.6 above the player's origin, and its MainCamera
			// tag is what Camera.main finds.
			Kit.Obj("Main Camera", At("LookObject", player, 0, 0.6f, 0)).Add<Camera>().tag = "MainCamera";
			// The pause panel's sensitivity slider must already exist by this point; its events go
			// to the player object.
			Player.Lookup("UIRoot/Panel(Pause)/Slider(Sensitivity)").GetComponent<UISlider>().eventReceiver = player;
			Kit.Obj("IsDied").Add<MeshRenderer>();
			GUITexture flash = Kit.Obj("PlayerBlood").Add<GUITexture>();
			flash.texture = Kit.Tex("PlayerBlood");
			flash.enabled = false;
			Sound("EnemyDieAudio", "EnemyDie");
			Sound("BulletHitAudio", "BulletHit");
			Sound("headshotKill", "HeadshotKill");
			// Five free spawn points lie along x at 5, 10, 15, 20 and 25. Then come two rows of
			// four, Spawn_1_i at z -30 and Spawn_2_i at z 30, with x running 5 to 20.
			for (int i = 1; i <= 5; i++) At("Spawn_" + i, null, 5 * i);
			for (int i = 1; i <= 4; i++)
			{
				At("Spawn_1_" + i, null, 5 * i, 0, -30);
				At("Spawn_2_" + i, null, 5 * i, 0, 30);
			}

			GameObject bullets = Kit.Obj("PropBullet");
			// Each numbered child "1".."4" of PropBullet holds a PropBulletPosition at (10·i, 0,
			// 10) local to it; i = 3 gives (30, 0, 10).
			for (int i = 1; i <= 4; i++) At("PropBulletPosition", Kit.Obj(i.ToString(), bullets), 10 * i, 0, 10);
			// The pickup prefab is a rotating trigger box that PropLogic receives as goPropBullet.
			GameObject pickup = Engine.Prefab(Kit.Obj("PropBulletPickup"));
			pickup.Add<BoxCollider>().isTrigger = true;
			pickup.Add<PropsRotation>();
			Kit.Obj("PropLogic").Add<PropLogic>().goPropBullet = pickup;

			// Only the six maps in StrongholdMaps add the capture points and resource HUD;
			// FreeRun3_1, for one, does not.
			if (StrongholdMaps.Contains(map)) StrongholdMode(hud);
		}

		/// <summary>The two capture points' places, their prefab, the capture bar and the resource HUD.</summary>
		static void StrongholdMode(GameObject hud)
		{
			// The two capture places sit at x -20 and x 20 at the scene root.
			At("stronghold1Position", null, -20);
			At("stronghold2Position", null, 20);
			GameObject list = Engine.Prefab(Kit.Obj("StrongholdList"));
			// One array of four materials is shared by both points. Indices 0 and 1 are the "own"
			// pair and 2 and 3 the "other" pair, which both points show at start.
			Material[] flags = new[] { "bz_own", "qizi_own", "bz_other", "qizi_other" }.Select(n => new Material { name = n }).ToArray();
			for (int id = 1; id <= 2; id++)
			{
				GameObject point = Kit.Obj("Stronghold_" + id, list);
				BoxCollider area = point.Add<BoxCollider>();
				area.isTrigger = true;
				// Each point's trigger area is 6 wide, 4 high and 6 deep.
				area.size = new Vector3(6, 4, 6);
				Stronghold s = point.Add<Stronghold>();
				s.Id = id;
				s.strongholdMaterials = flags;
				GameObject bz = Kit.Obj("BZ", point);
				Kit.Obj("bz_1", bz).Add<MeshRenderer>().sharedMaterial = flags[2];
				Kit.Obj("qizi", Kit.Obj("q", bz)).Add<MeshRenderer>().sharedMaterial = flags[3];
			}
			Kit.Obj("StrongholdModeLogic").Add<StrongholdModeLogic>().strongholdList = list;
			// The capture bar starts empty.
			Kit.Sprite(hud, "schedule", "schedule").fillAmount = 0;

			GameObject mod = Kit.Panel(hud, "Panel(Mod)");
			Kit.Sprite(mod, "Sprite (PlayerHead)", "player2");
			// The cop side uses the green bar and player2 head, and the robber side the red bar
			// and player head. UIModDirector receives each piece as a GameObject.
			UIModDirector d = mod.Add<UIModDirector>();
			d.copResBackSprite = Kit.Sprite(mod, "Sprite(CopResBack)", "blood_back").gameObject;
			d.copResSprite = Kit.Sprite(mod, "Sprite(CopRes)", "blood_green").gameObject;
			d.copResHeadSprite = Kit.Sprite(mod, "Sprite(CopResHead)", "player2").gameObject;
			d.copResourceLabel = Kit.Label(mod, "Label(CopResource)").gameObject;
			d.copFlagSprite = Kit.Sprite(mod, "Sprite(CopFlag)", "flag_cop").gameObject;
			d.robberResBackSprite = Kit.Sprite(mod, "Sprite(RobberResBack)", "blood_back").gameObject;
			d.robberResSprite = Kit.Sprite(mod, "Sprite(RobberRes)", "blood_red").gameObject;
			d.robberResHeadSprite = Kit.Sprite(mod, "Sprite(RobberResHead)", "player").gameObject;
			d.robberResourceLabel = Kit.Label(mod, "Label(RobberResource)").gameObject;
			d.robberFlagSprite = Kit.Sprite(mod, "Sprite(RobberFlag)", "flag_robber").gameObject;
		}

		/// <summary>The round result under the HUD's Panel(Result): both teams' rows, rewards, bars and ratings.</summary>
		static void ResultList(UIMenuDirector director)
		{
			GameObject result = Player.Lookup("UIRoot/Panel(Result)");
			GameObject list = Kit.Obj("ResultInfoList", result);
			// Six rows of seven labels are named row then index, as Label(KillB3), for 42 in all;
			// no reference to them is kept here.
			foreach (string row in new[] { "NickB", "KillB", "RB", "Nick", "Kill", "R" })
				for (int i = 1; i <= 7; i++) Kit.Label(list, "Label(" + row + i + ")");
			ResultInfoListDataReader r = list.Add<ResultInfoListDataReader>();
			r.coinNumLabel = Kit.Label(list, "Label(Coins)");
			r.expNumLabel = Kit.Label(list, "Label(Exp)");
			r.copResourceNumLabel = Kit.Label(list, "Label(CopResource)");
			r.robberResourceNumLabel = Kit.Label(list, "Label(RobberResource)");
			r.ratingSprite = Kit.Sprite(list, "Sprite(Rating)", "Rating_A");
			r.copResSprite = Kit.Sprite(list, "Sprite(CopRes)", "blood_green");
			r.robberResSprite = Kit.Sprite(list, "Sprite(RobberRes)", "blood_red");
			r.copWinSprite = Kit.Sprite(list, "Sprite(CopWin)", "CopWin");
			r.robberWinSprite = Kit.Sprite(list, "Sprite(RobberWin)", "RobberWin");
			r.showRatingAudio = Kit.Obj("Audio(Rating)", list);
			r.showRatingAudio.Add<AudioSource>().clip = Kit.Clip("ShowRating");
			// The director keeps the whole list object.
			director.resultInfoList = list;
		}
	}
}
