// The multiplayer select scene: the choice, local wifi, world-wide and loading panels of
// MultiplayerSelectDirector, the world-wide room list (CNRConnectMenu) and the guide.
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>
		/// Builds a checkbox with a collider and a MapSelectButtonEvent role. Setting
		/// radioButtonRoot to the parent makes sibling checkboxes an NGUI radio group, so checking
		/// one unchecks the others.
		/// </summary>
		static UICheckbox ModeBox(GameObject parent, string name, MapSelectButtonEvent.ButtonName role, bool on)
		{
			GameObject box = Kit.Obj("Checkbox(" + name + ")", parent, typeof(BoxCollider));
			box.Add<MapSelectButtonEvent>().buttonName = role;
			UICheckbox c = box.Add<UICheckbox>();
			c.checkSprite = Kit.Sprite(box, "Checkmark", "Checkmark");
			c.radioButtonRoot = parent.transform;
			c.startsChecked = on;
			return c;
		}

		[Scene("MultiplayerSelect")]
		static void MultiplayerSelect()
		{
			GameObject root = Kit.UIRoot();
			GameObject select = Kit.Panel(root, "Panel(Select)");
			// The select panel sits at z -1, and the guide panel further below sits at z 1.
			select.transform.position = new Vector3(0, 0, -1);
			Kit.Label(select, "LoadingLabel");
			// Ten map previews, where index i shows FreeRun(i + 3): maps[0] is MapFreeRun3 and
			// maps[9] is MapFreeRun12, matching the ten world-wide maps.
			Texture2D[] maps = new Texture2D[10];
			for (int i = 0; i < maps.Length; i++) maps[i] = Kit.Tex("MapFreeRun" + (i + 3));

			GameObject director = Kit.Obj("Director");
			MultiplayerSelectDirector msd = director.Add<MultiplayerSelectDirector>();
			msd.mWWMapTexture = maps;
			msd.TweenAlphaObj = new TweenAlpha[0];

			// Choice is the only one of the four select panels left active at start.
			GameObject choice = msd.mUIRootChoice = Kit.Obj("Choice", select);
			Btn<MapSelectButtonEvent>(choice, "Local", x => x.buttonName = MapSelectButtonEvent.ButtonName.LocalChoice);
			Btn<MapSelectButtonEvent>(choice, "WorldWide", x => x.buttonName = MapSelectButtonEvent.ButtonName.WorldWideChoice);
			Btn<MapSelectButtonEvent>(choice, "Guide", x => x.buttonName = MapSelectButtonEvent.ButtonName.Guide);
			Btn<MapSelectButtonEvent>(choice, "Back", x => x.buttonName = MapSelectButtonEvent.ButtonName.ChoiceBack);

			// The local panel starts on maps[0] and has direct FreeRun3 and FreeRun4 buttons
			// besides the previous and next pager.
			GameObject local = msd.mUIRootLocal = Kit.Obj("Local", select);
			msd.mLWFMapUITexture = Kit.Texture(local, "Texture(Map)", maps[0]);
			Btn<MapSelectButtonEvent>(local, "MapPre", x => x.buttonName = MapSelectButtonEvent.ButtonName.LWFMapPre);
			Btn<MapSelectButtonEvent>(local, "MapNext", x => x.buttonName = MapSelectButtonEvent.ButtonName.LWFMapNext);
			Btn<MapSelectButtonEvent>(local, "Start", x => x.buttonName = MapSelectButtonEvent.ButtonName.LWFStart);
			Btn<MapSelectButtonEvent>(local, "FreeRun3", x => x.buttonName = MapSelectButtonEvent.ButtonName.FreeRun3);
			Btn<MapSelectButtonEvent>(local, "FreeRun4", x => x.buttonName = MapSelectButtonEvent.ButtonName.FreeRun4);
			Btn<MapSelectButtonEvent>(local, "Back", x => x.buttonName = MapSelectButtonEvent.ButtonName.LocalBack);

			// The world-wide panel holds three parts that the director keeps: room choice, room
			// creation and the room list.
			GameObject ww = msd.mUIRootWorldWide = Kit.Obj("WorldWide", select);
			GameObject roomChoice = msd.mRoomChoicePanel = Kit.Obj("RoomChoice", ww);
			msd.mJoinTipsLabel = Kit.Label(roomChoice, "Label(JoinTips)");
			Btn<MapSelectButtonEvent>(roomChoice, "QuickStart", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWQuickStart);
			Btn<MapSelectButtonEvent>(roomChoice, "Join", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWJoin);
			Btn<MapSelectButtonEvent>(roomChoice, "Create", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWCreate);
			Btn<MapSelectButtonEvent>(roomChoice, "RoomListBack", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWRoomListBack);
			Btn<MapSelectButtonEvent>(roomChoice, "Back", x => x.buttonName = MapSelectButtonEvent.ButtonName.WorldWideBack);

			GameObject create = msd.mRoomCreatePanel = Kit.Obj("RoomCreate", ww);
			msd.mWWMapUITexture = Kit.Texture(create, "Texture(Map)", maps[0]);
			Btn<MapSelectButtonEvent>(create, "MapPre", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWMapPre);
			Btn<MapSelectButtonEvent>(create, "MapNext", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWMapNext);
			msd.mMaxNumLabel = Kit.Label(create, "Label(MaxPlayers)");
			Btn<MapSelectButtonEvent>(create, "MaxAdd", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWMaxNumAdd);
			Btn<MapSelectButtonEvent>(create, "MaxSub", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWMaxNumSub);
			GameObject modes = Kit.Obj("Mode", create);
			// Both mode boxes share the Mode parent, so they form one radio group, and team
			// deathmatch starts checked.
			msd.mModeCheckBoxTDM = ModeBox(modes, "TeamDeathMatch", MapSelectButtonEvent.ButtonName.WWModeTDM, true).gameObject;
			msd.mModeCheckBoxSH = ModeBox(modes, "Stronghold", MapSelectButtonEvent.ButtonName.WWModeSH, false).gameObject;
			Btn<MapSelectButtonEvent>(create, "Start", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWStart);
			Btn<MapSelectButtonEvent>(create, "Back", x => x.buttonName = MapSelectButtonEvent.ButtonName.WWRoomCreateBack);

			GameObject list = msd.mRoomScrollViewRoot = Kit.Obj("RoomList", ww);
			CNRConnectMenu menu = msd.connectMenu = list.Add<CNRConnectMenu>();
			// The room list scrolls through its own camera. CNRConnectMenu stores that camera's
			// local position, and ResetViewCameraPos puts it back there.
			menu.mViewCamera = Kit.Obj("Camera(RoomList)", list, typeof(Camera)).Add<UIDraggableCamera>();
			menu.mRoomTable = Kit.Obj("Table", list).Add<UITable>();
			// One column, so rooms stack in a single list.
			menu.mRoomTable.columns = 1;
			menu.mRoomButtonPrefab = Engine.Prefab(Kit.Button(null, "Room", "RoomBtn", ""));
			// ListRooms fetches RoomButton from every clone, so the prefab needs it. UIDragCamera
			// ties drags on a room button to the list camera.
			menu.mRoomButtonPrefab.Add<RoomButton>();
			menu.mRoomButtonPrefab.Add<UIDragCamera>().draggableCamera = menu.mViewCamera;

			GameObject loading = msd.mUIRootLoading = Kit.Obj("Loading", select);
			msd.mLoadingLabel = Kit.Label(loading, "Label(Loading)");
			msd.mTipsLabel = Kit.Label(loading, "Label(Tips)");
			// Local, world-wide and loading start hidden, and the room list goes inactive with
			// world-wide. CNRConnectMenu.OnEnable connects to Photon or relists each time it
			// becomes active.
			foreach (GameObject p in new[] { local, ww, loading }) p.SetActive(false);

			GameObject guide = Kit.Panel(root, "Panel(Guide)");
			// The guide's UIPanel starts disabled.
			guide.GetComponent<UIPanel>().enabled = false;
			guide.transform.position = new Vector3(0, 0, 1);
			Texture2D[] pages = { Kit.Tex("Guide_1"), Kit.Tex("Guide_2") };
			Kit.Texture(guide, "GuideTexture", pages[0]);
			// Pre and Next get the same two-page array; the texture shows the first page at start.
			Btn<MapSelectButtonEvent>(guide, "Pre", x => { x.buttonName = MapSelectButtonEvent.ButtonName.GuidePre; x.mGuideTexture = pages; });
			Btn<MapSelectButtonEvent>(guide, "Next", x => { x.buttonName = MapSelectButtonEvent.ButtonName.GuideNext; x.mGuideTexture = pages; });
			Btn<MapSelectButtonEvent>(guide, "Back", x => x.buttonName = MapSelectButtonEvent.ButtonName.GuideBack);
		}
	}
}
