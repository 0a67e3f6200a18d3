// The multiplayer select scene: the choice, local wifi, world-wide and loading panels of
// MultiplayerSelectDirector, the world-wide room list (CNRConnectMenu) and the guide.
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		static GameObject Map1(GameObject parent, string name, MapSelectButtonEvent.ButtonName role)
		{
			return Role<MapSelectButtonEvent>(Kit.Button(parent, "Image Button(" + name + ")", name + "Btn"), b => b.buttonName = role);
		}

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
			select.transform.position = new Vector3(0, 0, -1);
			Kit.Label(select, "LoadingLabel");
			Texture2D[] maps = new Texture2D[10];
			for (int i = 0; i < maps.Length; i++) maps[i] = Kit.Tex("MapFreeRun" + (i + 3));

			GameObject director = Kit.Obj("Director");
			MultiplayerSelectDirector msd = director.Add<MultiplayerSelectDirector>();
			msd.mWWMapTexture = maps;
			msd.TweenAlphaObj = new TweenAlpha[0];

			GameObject choice = msd.mUIRootChoice = Kit.Obj("Choice", select);
			Map1(choice, "Local", MapSelectButtonEvent.ButtonName.LocalChoice);
			Map1(choice, "WorldWide", MapSelectButtonEvent.ButtonName.WorldWideChoice);
			Map1(choice, "Guide", MapSelectButtonEvent.ButtonName.Guide);
			Map1(choice, "Back", MapSelectButtonEvent.ButtonName.ChoiceBack);

			GameObject local = msd.mUIRootLocal = Kit.Obj("Local", select);
			msd.mLWFMapUITexture = Kit.Texture(local, "Texture(Map)", maps[0]);
			Map1(local, "MapPre", MapSelectButtonEvent.ButtonName.LWFMapPre);
			Map1(local, "MapNext", MapSelectButtonEvent.ButtonName.LWFMapNext);
			Map1(local, "Start", MapSelectButtonEvent.ButtonName.LWFStart);
			Map1(local, "FreeRun3", MapSelectButtonEvent.ButtonName.FreeRun3);
			Map1(local, "FreeRun4", MapSelectButtonEvent.ButtonName.FreeRun4);
			Map1(local, "Back", MapSelectButtonEvent.ButtonName.LocalBack);

			GameObject ww = msd.mUIRootWorldWide = Kit.Obj("WorldWide", select);
			GameObject roomChoice = msd.mRoomChoicePanel = Kit.Obj("RoomChoice", ww);
			msd.mJoinTipsLabel = Kit.Label(roomChoice, "Label(JoinTips)");
			Map1(roomChoice, "QuickStart", MapSelectButtonEvent.ButtonName.WWQuickStart);
			Map1(roomChoice, "Join", MapSelectButtonEvent.ButtonName.WWJoin);
			Map1(roomChoice, "Create", MapSelectButtonEvent.ButtonName.WWCreate);
			Map1(roomChoice, "RoomListBack", MapSelectButtonEvent.ButtonName.WWRoomListBack);
			Map1(roomChoice, "Back", MapSelectButtonEvent.ButtonName.WorldWideBack);

			GameObject create = msd.mRoomCreatePanel = Kit.Obj("RoomCreate", ww);
			msd.mWWMapUITexture = Kit.Texture(create, "Texture(Map)", maps[0]);
			Map1(create, "MapPre", MapSelectButtonEvent.ButtonName.WWMapPre);
			Map1(create, "MapNext", MapSelectButtonEvent.ButtonName.WWMapNext);
			msd.mMaxNumLabel = Kit.Label(create, "Label(MaxPlayers)");
			Map1(create, "MaxAdd", MapSelectButtonEvent.ButtonName.WWMaxNumAdd);
			Map1(create, "MaxSub", MapSelectButtonEvent.ButtonName.WWMaxNumSub);
			GameObject modes = Kit.Obj("Mode", create);
			msd.mModeCheckBoxTDM = ModeBox(modes, "TeamDeathMatch", MapSelectButtonEvent.ButtonName.WWModeTDM, true).gameObject;
			msd.mModeCheckBoxSH = ModeBox(modes, "Stronghold", MapSelectButtonEvent.ButtonName.WWModeSH, false).gameObject;
			Map1(create, "Start", MapSelectButtonEvent.ButtonName.WWStart);
			Map1(create, "Back", MapSelectButtonEvent.ButtonName.WWRoomCreateBack);

			GameObject list = msd.mRoomScrollViewRoot = Kit.Obj("RoomList", ww);
			CNRConnectMenu menu = msd.connectMenu = list.Add<CNRConnectMenu>();
			menu.mViewCamera = Kit.Obj("Camera(RoomList)", list, typeof(Camera)).Add<UIDraggableCamera>();
			menu.mRoomTable = Kit.Obj("Table", list).Add<UITable>();
			menu.mRoomTable.columns = 1;
			menu.mRoomButtonPrefab = Engine.Prefab(Kit.Button(null, "Room", "RoomBtn", ""));
			menu.mRoomButtonPrefab.Add<CNRConnectMenu.RoomButton>();

			GameObject loading = msd.mUIRootLoading = Kit.Obj("Loading", select);
			msd.mLoadingLabel = Kit.Label(loading, "Label(Loading)");
			msd.mTipsLabel = Kit.Label(loading, "Label(Tips)");
			foreach (GameObject p in new[] { local, ww, loading }) p.SetActive(false);

			GameObject guide = Kit.Panel(root, "Panel(Guide)");
			guide.GetComponent<UIPanel>().enabled = false;
			guide.transform.position = new Vector3(0, 0, 1);
			Texture2D[] pages = { Kit.Tex("Guide_1"), Kit.Tex("Guide_2") };
			Kit.Texture(guide, "GuideTexture", pages[0]);
			Map1(guide, "Pre", MapSelectButtonEvent.ButtonName.GuidePre).GetComponent<MapSelectButtonEvent>().mGuideTexture = pages;
			Map1(guide, "Next", MapSelectButtonEvent.ButtonName.GuideNext).GetComponent<MapSelectButtonEvent>().mGuideTexture = pages;
			Map1(guide, "Back", MapSelectButtonEvent.ButtonName.GuideBack);
		}
	}
}
