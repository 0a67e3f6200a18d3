// The scene builders: one per scene that the game loads, registered in build order.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Play
{
	/// <summary>Marks a scene builder: a static method of Scenes, with no parameter or with the scene's name.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class SceneAttribute : Attribute
	{
		/// <summary>
		/// These are the scene names this builder answers for; Round lists seventeen, the others
		/// one each.
		/// </summary>
		public readonly string[] Names;
		public SceneAttribute(params string[] names) { Names = names; }
	}

	public static partial class Scenes
	{
		/// <summary>Every scene the game loads, in build order.</summary>
		static readonly string[] All =
		{
			"LoadingToMenu", "MainMenu", "MoreGame", "ProfileScene", "StoreScene", "Help", "SingleplayerSelect",
			"MultiplayerSelect", "CRScene1", "FreeRun", "FreeRun2", "FreeRun3", "FreeRun4", "FreeRun5", "FreeRun6",
			"FreeRun7", "FreeRun3_1", "FreeRun4_1", "FreeRun5_1", "FreeRun6_1", "FreeRun7_1", "FreeRun8_1", "FreeRun9_1",
			"FreeRun10_1", "FreeRun11_1", "FreeRun12_1",
		};

		/// <summary>
		/// Gathers every static method of Scenes, public or not, that carries SceneAttribute. It
		/// then walks All in build order and registers one closure per name with Engine.
		/// </summary>
		public static void RegisterAll()
		{
			MethodInfo[] builders = typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.GetCustomAttribute<SceneAttribute>() != null).ToArray();
			foreach (string name in All)
			{
				// The first builder whose Names contains the scene wins. When none does, m is null
				// and registration still succeeds, and the call fails only when that scene is
				// built.
				MethodInfo m = builders.FirstOrDefault(b => b.GetCustomAttribute<SceneAttribute>().Names.Contains(name));
				// m and name are fresh each pass, so each closure keeps its own. A parameterless
				// builder is invoked with no arguments and Round with the name: "Help" calls
				// Help(), "FreeRun9_1" calls Round("FreeRun9_1").
				Engine.RegisterScene(name, () => m.Invoke(null, m.GetParameters().Length == 0 ? null : new object[] { name }));
			}
		}

		/// <summary>A loading screen that goes on to the menu.</summary>
		[Scene("LoadingToMenu")]
		static void LoadingToMenu()
		{
			// Shows a Loading... label, then asks Unity to load MainMenu right away.
			GameObject root = Kit.UIRoot();
			Kit.Label(root, "Label(Loading)", "Loading...");
			Application.LoadLevel("MainMenu");
		}

		/// <summary>An image button "Image Button(name)" (sprite name + "Btn" unless given) with its role script T, which set fills in.</summary>
		static GameObject Btn<T>(GameObject parent, string name, Action<T> set, string text = null, string sprite = null) where T : Component
		{
			// "Back" gives Image Button(Back) with sprite BackBtn, and a given sprite overrides
			// that, as the test buttons' TestBtn does. set is called at once on the new T
			// component, before the button is returned, so callers may read loop values in it.
			GameObject button = Kit.Button(parent, "Image Button(" + name + ")", sprite ?? name + "Btn", text);
			set(button.AddComponent<T>());
			return button;
		}

		/// <summary>A label (or, given a sprite, a sprite) that shows one of UIDataReader's values.</summary>
		static UIDataReader Reader(GameObject parent, string name, UIDataReader.IntDataName role, string sprite = null)
		{
			// Without a sprite the reader sits on a label, and with one on a sprite;
			// intDataRefresh picks which value it shows.
			GameObject go = sprite == null ? Kit.Label(parent, name).gameObject : Kit.Sprite(parent, name, sprite).gameObject;
			UIDataReader r = go.Add<UIDataReader>();
			r.intDataRefresh = role;
			return r;
		}

		/// <summary>An object at that local position (Kit.Obj keeps the world origin when it parents).</summary>
		static GameObject At(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
		{
			GameObject go = Kit.Obj(name, parent);
			// The position is relative to parent, or to the world origin when parent is null.
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>The level and exp reader "Level" under parent, and the three ExpTestButtons beside it.</summary>
		static void Level(GameObject parent)
		{
			// LevelUnitInfoReader gets level and exp labels, the exp bar foreground and the rank
			// logo as children of its own object.
			LevelUnitInfoReader level = Kit.Obj("Level", parent).Add<LevelUnitInfoReader>();
			level.lvLabel = Kit.Label(level.gameObject, "Label(Level)");
			level.expLabel = Kit.Label(level.gameObject, "Label(Exp)");
			level.expProgressFgSprite = Kit.Sprite(level.gameObject, "Sprite(ExpFg)", "ExpBarFg");
			level.rankLogoSprite = Kit.Sprite(level.gameObject, "Sprite(Rank)", "Rank_1");
			// Three test buttons sit beside Level, each named, labelled and typed by its enum
			// value, sharing the TestBtn sprite and the same reader. ExpAdd gives Image
			// Button(ExpAdd) reading "ExpAdd".
			foreach (ExpTestButton.Type t in new[] { ExpTestButton.Type.ExpAdd, ExpTestButton.Type.CoinsAdd, ExpTestButton.Type.ResetAll })
				Btn<ExpTestButton>(parent, t.ToString(), b => { b.buttonType = t; b.infoReader = level; }, t.ToString(), "TestBtn");
		}

		[Scene("MainMenu")]
		static void MainMenu()
		{
			GameObject root = Kit.UIRoot();
			GameObject menu = Kit.Panel(root, "Panel(MainMenu)");
			// Coins read slot 5, as on the store and lottery panels.
			Reader(menu, "Label(Coins)", UIDataReader.IntDataName.IntData_5);
			Kit.Label(menu, "Label(Tips)").gameObject.Add<RandomTipsShow>();
			Level(menu);

			// These buttons use UIButtonEventKit; the four after them use UIMainMenuBtnEvent.
			Btn<UIButtonEventKit>(menu, "SinglePlayer", x => x.buttonName = UIButtonEventKit.ButtonName.SiglePlayer);
			Btn<UIButtonEventKit>(menu, "Multiplayer", x => x.buttonName = UIButtonEventKit.ButtonName.MultiplayerLocalBtn);
			Btn<UIButtonEventKit>(menu, "CopsNRobbers", x => x.buttonName = UIButtonEventKit.ButtonName.CNR);
			Btn<UIButtonEventKit>(menu, "Store", x => x.buttonName = UIButtonEventKit.ButtonName.Store);
			Btn<UIButtonEventKit>(menu, "Profile", x => x.buttonName = UIButtonEventKit.ButtonName.Equipment);
			Btn<UIButtonEventKit>(menu, "MoreGame", x => x.buttonName = UIButtonEventKit.ButtonName.MoreGameScene);
			Btn<UIButtonEventKit>(menu, "Help", x => x.buttonName = UIButtonEventKit.ButtonName.ToHelpScene);
			Btn<UIButtonEventKit>(menu, "Leaderboard", x => x.buttonName = UIButtonEventKit.ButtonName.Leaderboard);
			Btn<UIButtonEventKit>(menu, "LocalLeaderboard", x => x.buttonName = UIButtonEventKit.ButtonName.InnerLeaderboard);
			Btn<UIButtonEventKit>(menu, "Facebook", x => x.buttonName = UIButtonEventKit.ButtonName.Facebook);
			Btn<UIButtonEventKit>(menu, "Twitter", x => x.buttonName = UIButtonEventKit.ButtonName.Twitter);
			Btn<UIMainMenuBtnEvent>(menu, "GetGift", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.GetGift);
			Btn<UIMainMenuBtnEvent>(menu, "Lottery", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.Lottery);
			Btn<UIMainMenuBtnEvent>(menu, "FreeCoins", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.FreeCoins);
			Btn<UIMainMenuBtnEvent>(menu, "GetCoins", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.GetCoins);

			// The local leaderboard panel has only a Back button and stays active, unlike the four
			// popup panels hidden below.
			GameObject board = Kit.Panel(root, "Panel(LocalLeaderboard)");
			Btn<UIButtonEventKit>(board, "Back", x => x.buttonName = UIButtonEventKit.ButtonName.InnerLeaderboardBack);

			GameObject gift = Kit.Panel(root, "Panel(GiftPack)");
			Btn<UIMainMenuBtnEvent>(gift, "Facebook", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.Facebook);
			Btn<UIMainMenuBtnEvent>(gift, "Twitter", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.Twitter);
			Btn<UIMainMenuBtnEvent>(gift, "Close", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.CloseGetGiftPanel);
			GameObject lottery = Kit.Panel(root, "Panel(Lottery)");
			Reader(lottery, "Label(Coins)", UIDataReader.IntDataName.IntData_5);
			// The prize label is kept for MainMenuDirector.
			UILabel prize = Kit.Label(lottery, "Label(Prize)");
			Btn<UIMainMenuBtnEvent>(lottery, "Start", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.StartToLottery);
			Btn<UIMainMenuBtnEvent>(lottery, "SlotRule", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.OpenSlotRulePanel);
			Btn<UIMainMenuBtnEvent>(lottery, "Close", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.CloseLotteryPanel);
			GameObject rule = Kit.Panel(root, "Panel(SlotRule)");
			Kit.Label(rule, "Label(Rule)", "Press Start to draw: every draw wins coins.");
			Btn<UIMainMenuBtnEvent>(rule, "Close", x => x.buttonName = UIMainMenuBtnEvent.ButtonName.CloseSlotRulePanel);
			GameObject rating = Kit.Panel(root, "Panel(RatingPop)");
			// Three rating buttons are named after their enum values, as Image
			// Button(RemindLater).
			foreach (RatingPopButtonEvent.ButtonName r in new[] { RatingPopButtonEvent.ButtonName.RatingNow, RatingPopButtonEvent.ButtonName.RemindLater, RatingPopButtonEvent.ButtonName.NeverRemind })
				Btn<RatingPopButtonEvent>(rating, r.ToString(), b => b.buttonName = r);
			// The gift, lottery, slot rule and rating panels start hidden. MainMenuDirector gets
			// references to them, the main panel and the prize label.
			foreach (GameObject p in new[] { gift, lottery, rule, rating }) p.SetActive(false);

			GameObject director = Kit.Obj("Director");
			MainMenuDirector main = director.Add<MainMenuDirector>();
			main.MainMenuPanel = menu;
			main.RatingPopPanel = rating;
			main.GiftPackPanel = gift;
			main.LotteryPanel = lottery;
			main.SlotRulePanel = rule;
			main.LotteryPrizeLabel = prize;
			// The loading screen gets this scene's root. Several directors and the sound player
			// share the Director object, and the random menu sound has three clips.
			Loading(director.Add<UIMenuDirector>(), root);
			director.Add<UIMenuDirectorExt>();
			director.Add<SponsorPayDirector>();
			director.Add<ADSDirector>();
			director.Add<AudioSource>();
			director.Add<MenuRandomSoundEffect>().mSoundEffects = new[] { Kit.Clip("MenuSound1"), Kit.Clip("MenuSound2"), Kit.Clip("MenuSound3") };
			Kit.Obj("FacebookGUIManager").Add<FacebookGUIManager>();
		}

		[Scene("MoreGame")]
		static void MoreGame()
		{
			GameObject root = Kit.UIRoot();
			// A poster and three buttons handled by UIMoreGameBtnEvent, with a UIMoreGameDirector.
			GameObject panel = Kit.Panel(root, "Panel(MoreGame)");
			Kit.Texture(panel, "Texture(OtherGame)", Kit.Tex("OtherGamePoster"));
			Btn<UIMoreGameBtnEvent>(panel, "MainMenu", x => x.buttonName = UIMoreGameBtnEvent.ButtonName.MainMenu);
			Btn<UIMoreGameBtnEvent>(panel, "Download", x => x.buttonName = UIMoreGameBtnEvent.ButtonName.DownloadCNRFps);
			Btn<UIMoreGameBtnEvent>(panel, "SendEmail", x => x.buttonName = UIMoreGameBtnEvent.ButtonName.SendEmail);
			Kit.Obj("Director").Add<UIMoreGameDirector>();
		}
	}
}
