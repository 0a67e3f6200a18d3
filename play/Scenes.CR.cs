// The cops-and-robbers round (CRScene1): the lobby, the start room and its portal, the house with
// its doors, valves, valve and ladder sockets, the prop boxes, the spawn points, the escape, the
// local player with its weapons, the mirror prefabs of the other players and the round's HUD.
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		static readonly string[] CRWeapons = { "hand", "sword", "bow", "club", "ladder", "valve" };

		/// <summary>
		/// The layer is set on the whole object before T is added, so T finds its collider and
		/// layer in place.
		/// </summary>
		static T Box<T>(GameObject go, bool trigger, Vector3 size, int layer = 0) where T : Component
		{
			BoxCollider c = go.Add<BoxCollider>();
			c.isTrigger = trigger;
			c.size = size;
			go.layer = layer;
			return go.Add<T>();
		}

		/// <summary>
		/// Each prop is a 0.8 cube trigger with a Rigidbody and a renderer, under parent when one
		/// is given.
		/// </summary>
		static CRProp CRPropObj(string name, CRPropType type, GameObject parent = null)
		{
			GameObject go = At(name, parent);
			CRProp prop = Box<CRProp>(go, true, new Vector3(0.8f, 0.8f, 0.8f));
			prop.m_Proptype = type;
			go.Add<Rigidbody>();
			go.Add<MeshRenderer>();
			return prop;
		}

		/// <summary>
		/// The prefab is named after its type, such as PropClub.
		/// </summary>
		static GameObject CRPropPrefab(CRPropType type) { return Engine.Prefab(CRPropObj(type.ToString(), type).gameObject); }

		/// <summary>The figure of another player: the mirror scripts, the hand with its weapons and the death sound.</summary>
		static GameObject CRMirror(string team, GameObject arrow)
		{
			GameObject go = Kit.Obj(team);
			go.tag = team;
			go.Add<BoxCollider>().size = new Vector3(1, 2, 1);
			go.Add<CRPlayerInfo>();
			// Cop gets CRCop, and any other team name gets CRRobber.
			if (team == "Cop") go.Add<CRCop>(); else go.Add<CRRobber>();
			go.Add<CRMillorPlayerAnimationControl>().arrow = arrow;
			go.Add<CRMillorPlayerWeaponSelect>();
			Kit.Obj("EnemyDieAudio", Kit.Obj("Audio", go)).Add<AudioSource>().clip = Kit.Clip("EnemyDie");
			GameObject body = Kit.Obj("handother", Kit.Obj("Capsule", go));
			body.Add<Animation>();
			GameObject hand = Kit.Obj("handright", body);
			hand.Add<Animation>();
			foreach (string w in CRWeapons) Kit.Obj(w, hand);
			// Finds the child named bow, so "bow" must stay in CRWeapons.
			Kit.Obj("firePoint", hand.transform.Find("bow").gameObject);
			return Engine.Prefab(go);
		}

		[Scene("CRScene1")]
		static void CRScene1()
		{
			// The arrow prefab comes first because the mirrors and every weapon script refer to
			// it.
			GameObject arrow = Kit.Obj("Arrow");
			arrow.Add<Rigidbody>();
			Engine.Prefab(arrow);
			// These five prefabs are shared by the prop boxes, the pick-up, the spawner and the
			// game info.
			GameObject club = CRPropPrefab(CRPropType.PropClub), sword = CRPropPrefab(CRPropType.PropSword),
				bow = CRPropPrefab(CRPropType.PropBow), ladder = CRPropPrefab(CRPropType.PropLadder), valve = CRPropPrefab(CRPropType.PropValve);

			// The start room, the portal (below the floor until the roles are set) and the spawn points.
			GameObject spawn = Kit.Obj("SpawnPosition");
			At("InstructionRoomPosition", spawn, 0, 1, 0);
			At("EntrancePosition", spawn, 0, 1, 6);
			At("PositionCop", spawn, 0, 1, 30);
			// Position1 to Position20 sit at x = 2i - 20: from -18 to 20, at z 60.
			for (int i = 1; i <= 20; i++) At("Position" + i, spawn, 2 * i - 20, 1, 60);
			GameObject propPos = At("PropPosition", spawn);
			// The prop spawn points run from x 3 to 69, at z 140.
			for (int i = 1; i <= 23; i++) At("Position" + i, propPos, 3 * i, 1, 140);
			GameObject startroom = Kit.Obj("startroom");
			Box<CREntranceDoor>(At("Entrance", startroom, 0, -50, 6), true, new Vector3(2, 2, 1));
			// The only bow of the round lies in the start room (no spawner makes one); it is the round's first prop.
			CRProp roomBow = CRPropObj("Bow", CRPropType.PropBow, startroom);
			roomBow.transform.localPosition = new Vector3(-3, 1, 0);

			// The house: a wall valve opens door 1; the valve socket (its valve hidden until fitted) opens door 2:
			// the fitted valve turns the socket's collider off (m_ParentStatic) and is knocked as the wall valve.
			GameObject house = At("Skookum-house1", null, 0, 0, 100);
			GameObject doors = At("doors", house);
			foreach (CRDoorID id in new[] { CRDoorID.Door1, CRDoorID.Door2 })
			{
				// Each door sits three units along x per step of its enum value. Each door carries
				// a child Leaf half a unit over.
				GameObject door = At(id.ToString(), doors, 3 * (int)id, 1, 0);
				door.tag = "Door";
				door.Add<CRDoor>().m_DoorID = id;
				At("Leaf", door, 0.5f, 0, 0);
			}
			// The wall valve has a solid collider on layer 15, opens Door1 and has ID Valve0.
			CRValve wall = Box<CRValve>(At("Valve1", house, 0, 1.6f, 0), false, Vector3.one, 15);
			wall.m_DoorID = CRDoorID.Door1;
			wall.m_ValveID = CRValveID.Valve0;
			wall.gameObject.Add<MeshRenderer>();
			GameObject positioner = At("ValvePositioner1", At("ValveStaticBox", null, 10, 0, 100), 0, 1.6f, 0);
			Box<CRValvePositioner>(positioner, false, Vector3.one, 16).m_DoorID = CRDoorID.Door2;
			// The positioner object is both the Door2 positioner (layer 16) and a valve prop.
			positioner.Add<CRProp>().m_Proptype = CRPropType.PropValve;
			// The socket valve shares layer 15 with the wall valve.
			CRValve socket = Box<CRValve>(At("Valve", positioner), false, new Vector3(0.8f, 0.8f, 0.8f), 15);
			socket.m_ParentStatic = positioner.transform;
			socket.m_DoorID = CRDoorID.Door2;
			socket.m_ValveID = CRValveID.Valve1;
			socket.gameObject.Add<MeshRenderer>();
			GameObject ladderSocket = At("Ladder1", At("LadderStaticBox", null, 20, 0, 100), 0, 3, 0);
			// The ladder socket is a tall 1 by 6 by 1 trigger on layer 17. It is also a ladder
			// prop that starts in the wall, with its renderer off.
			Box<CRLadder>(ladderSocket, true, new Vector3(1, 6, 1), 17).m_LadderID = CRLadderID.Ladder0;
			CRProp wallLadder = ladderSocket.Add<CRProp>();
			wallLadder.m_Proptype = CRPropType.PropLadder;
			wallLadder.m_Propstate = CRPropState.PropInWall;
			ladderSocket.Add<MeshRenderer>().enabled = false;
			GameObject boxes = At("PropBoxs", null, 30, 0, 100);
			// Two boxes, with IDs 0 and 1 cast to CRPropBoxID, each able to give out all five
			// props.
			for (int i = 0; i < 2; i++)
			{
				CRPropBox box = Box<CRPropBox>(At("PropBox" + (i + 1), boxes, 3 * i, 1.6f, 0), false, Vector3.one, 18);
				box.PropBoxID = (CRPropBoxID)i;
				box.goPropClub = club; box.goPropSword = sword; box.goPropBow = bow; box.goPropLadder = ladder; box.goPropValve = valve;
			}
			// The escape is a trigger far along z at 200, past the house.
			Box<CREscape>(At("Escape", null, 0, 1, 200), true, new Vector3(4, 4, 2));

			// The local player: look object, cameras, the weapon manager with its six weapons.
			GameObject player = At("ExampleCharacter", null, 0, 1, 0);
			player.tag = "Player";
			player.Add<CharacterController>();
			player.Add<AudioSource>();
			player.Add<CRPlayerInfo>();
			player.Add<CRPlayer>();
			player.Add<CRJoyStickController>().climbSpeed = 3; // units a second up the ladder
			player.Add<CRLadderPlayer>();
			player.Add<Sliderotate>();
			CRExampleSkin skin = player.Add<CRExampleSkin>();
			skin.handmaterial = new Material { name = "Hand" };
			skin.cop = Kit.Tex("CopHand");
			skin.robber = Kit.Tex("RobberHand");
			GameObject look = At("LookObject", player, 0, 0.6f, 0);
			GameObject mainCam = At("Main Camera", look);
			mainCam.tag = "MainCamera";
			mainCam.Add<Camera>();
			GameObject weaponCam = At("Weapon Camera", mainCam);
			weaponCam.Add<Camera>();
			At("Direction", weaponCam);
			GameObject manager = At("WeaponManager", weaponCam);
			manager.tag = "WeaponManager";
			manager.Add<AudioSource>();
			CRWeaponManager weapons = manager.Add<CRWeaponManager>();
			weapons.takeInAudio = Kit.Clip("TakeIn");
			CRWeaponPickUp pickUp = player.Add<CRWeaponPickUp>();
			pickUp.pickUpStyle = CRWeaponPickUp.PickUpStyle.Add;
			// Picked-up props appear at a point 1.5 units ahead of the player.
			pickUp.spawnObject = At("SpawnObject", player, 0, 0, 1.5f).transform;
			pickUp.sword = sword; pickUp.bow = bow; pickUp.club = club; pickUp.ladder = ladder; pickUp.valve = valve;
			pickUp.doorSound = Kit.Clip("Door");
			foreach (string w in CRWeapons)
			{
				GameObject go = At(w, manager);
				go.Add<AudioSource>();
				At("handright1", At("handother1", go)).Add<Animation>();
				CRWeaponScript script = go.Add<CRWeaponScript>();
				script.weaponName = w;
				// Enum.Parse throws on a name with no matching member, which would stop the scene
				// build.
				script.WeaponType = (CRWeaponScript.weaponType)System.Enum.Parse(typeof(CRWeaponScript.weaponType), w.ToUpperInvariant());
				script.firePoint = At("FirePoint", go).transform;
				script.Attack = Kit.Clip("Attack");
				script.arrow = arrow;
				script.bowAttack = Kit.Clip("BowAttack");
				// Every weapon script is listed with the pick-up, but only the hand goes into
				// allWeapons.
				pickUp.playerWeapons.Add(script);
				if (w == "hand") weapons.allWeapons.Add(script);
			}

			// The round's logic objects.
			GameObject game = Kit.Obj("CRGame");
			game.Add<AudioSource>();
			CRGame crGame = game.Add<CRGame>();
			crGame.m_WinAudio = Kit.Clip("Win");
			crGame.m_LoseAudio = Kit.Clip("Lose");
			game.Add<CRSynEvent>();
			game.Add<CRInput>();
			game.Add<CRUIEventInteract>();
			game.Add<CRSpwan>();
			CRSpwanProp spawnProp = game.Add<CRSpwanProp>();
			spawnProp.goPropLadder = ladder; spawnProp.goPropValve = valve; spawnProp.goPropSword = sword; spawnProp.goPropClub = club;
			CRGameInfo info = Kit.Obj("CRGameInfo").Add<CRGameInfo>();
			info.goPropClub = club; info.goPropSword = sword; info.goPropBow = bow; info.goPropLadder = ladder; info.goPropValve = valve;
			// The counter is read, then raised, so the room bow takes the counter's first value.
			roomBow.m_DynamicIndex = info.PropDynamicIndexCount++;
			info.props.Add(roomBow);

			// The HUD, off the world's rays: the lobby, hearts, prop slots, timer, portal hint, arrows and the common panels.
			GameObject root = Kit.UIRoot();
			GameObject lobby = Kit.Panel(root, "Panel(Lobby)");
			foreach (CRLobbyButtonEvent.ButtonName b in new[] { CRLobbyButtonEvent.ButtonName.CopSelectButton, CRLobbyButtonEvent.ButtonName.RobberSelectButton,
				CRLobbyButtonEvent.ButtonName.StartButton, CRLobbyButtonEvent.ButtonName.RefreshButton })
			{
				// CopSelectButton becomes "Cop", and StartButton becomes "Start".
				string n = b.ToString().Replace("SelectButton", "").Replace("Button", "");
				// The foreach variable is new on each pass, so each lambda sets its own button
				// name.
				Btn<CRLobbyButtonEvent>(lobby, n, e => e.mButtonName = b, n);
			}
			GameObject hud = Kit.Panel(root, "Panel(CRHud)");
			Kit.Obj("Joystick", hud).Add<VCAnalogJoystickBase>();
			GameObject hearts = Kit.Obj("Hearts", hud);
			for (int i = 1; i <= 10; i++) Kit.Sprite(hearts, "Sprite (blood" + i + ")", "Full");
			hearts.Add<BloodHeartShow>();
			Reader(hud, "Label(Time)", UIDataReader.IntDataName.IntData_9);
			Reader(hud, "Label(Portal)", UIDataReader.IntDataName.IntData_8);
			Kit.Label(hud, "arrowAmount");
			for (int i = 0; i < 6; i++)
			{
				GameObject slot = Btn<UIButtonEventKit>(hud, "Prop" + (i + 1), x => x.buttonName = UIButtonEventKit.ButtonName.Prop);
				// Enum arithmetic: slot i + 1 reads the member whose value is i above IntData_31,
				// IntData_11 and IntData_21.
				Reader(slot, "Frame", UIDataReader.IntDataName.IntData_31 + i, "PropKuang");
				Reader(slot, "Sprite", UIDataReader.IntDataName.IntData_11 + i, "Null");
				Reader(slot, "Label", UIDataReader.IntDataName.IntData_21 + i);
			}
			Hud(root, UIDataReader.IntDataName.IntData_CRMsg, UIButtonEventKit.ButtonName.Fire, UIButtonEventKit.ButtonName.RightTap);

			// Built last, when the lobby, the player and the info it refers to all exist.
			CRMultiplayerManager mm = Kit.Obj("CRMultiplayerManager").Add<CRMultiplayerManager>();
			mm.copPrefab = CRMirror("Cop", arrow);
			mm.robberPrefab = CRMirror("Robber", arrow);
			mm.mLobbyPanel = lobby;
			mm.myPlayerObj = player;
			mm.myGameInfo = info;
			mm.multiplayerMode = CRMultiMode.Online;
			// Moving the root after the build carries every HUD child along with it.
			root.transform.position = new Vector3(0, -1000, 0);
		}
	}
}
