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
		public readonly string[] Names;
		public SceneAttribute(params string[] names) { Names = names; }
	}

	public static partial class Scenes
	{
		/// <summary>Every scene the game loads, in build order; one without a builder yet is an empty UI root.</summary>
		static readonly string[] All =
		{
			"LoadingToMenu", "MainMenu", "MoreGame", "ProfileScene", "StoreScene", "Help", "SingleplayerSelect",
			"MultiplayerSelect", "CRScene1", "FreeRun", "FreeRun2", "FreeRun3", "FreeRun4", "FreeRun5", "FreeRun6",
			"FreeRun7", "FreeRun3_1", "FreeRun4_1", "FreeRun5_1", "FreeRun6_1", "FreeRun7_1", "FreeRun8_1", "FreeRun9_1",
			"FreeRun10_1", "FreeRun11_1", "FreeRun12_1",
		};

		public static void RegisterAll()
		{
			MethodInfo[] builders = typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.GetCustomAttribute<SceneAttribute>() != null).ToArray();
			foreach (string name in All)
			{
				MethodInfo m = builders.FirstOrDefault(b => b.GetCustomAttribute<SceneAttribute>().Names.Contains(name));
				Engine.RegisterScene(name, m == null ? (Action)(() => Kit.UIRoot())
					: () => m.Invoke(null, m.GetParameters().Length == 0 ? null : new object[] { name }));
			}
		}

		/// <summary>A loading screen that goes on to the menu.</summary>
		[Scene("LoadingToMenu")]
		static void LoadingToMenu()
		{
			GameObject root = Kit.UIRoot();
			Kit.Label(root, "Label(Loading)", "Loading...");
			Application.LoadLevel("MainMenu");
		}

		static GameObject Role<T>(GameObject button, Action<T> set) where T : Component
		{
			set(button.AddComponent<T>());
			return button;
		}

		static GameObject Kit1(GameObject parent, string name, UIButtonEventKit.ButtonName role)
		{
			return Role<UIButtonEventKit>(Kit.Button(parent, "Image Button(" + name + ")", name + "Btn"), b => b.buttonName = role);
		}

		static GameObject Menu1(GameObject parent, string name, UIMainMenuBtnEvent.ButtonName role)
		{
			return Role<UIMainMenuBtnEvent>(Kit.Button(parent, "Image Button(" + name + ")", name + "Btn"), b => b.buttonName = role);
		}

		[Scene("MainMenu")]
		static void MainMenu()
		{
			GameObject root = Kit.UIRoot();
			GameObject menu = Kit.Panel(root, "Panel(MainMenu)");
			Kit.Label(menu, "Label(Coins)").gameObject.Add<UIDataReader>().intDataRefresh = UIDataReader.IntDataName.IntData_5;
			Kit.Label(menu, "Label(Tips)").gameObject.Add<RandomTipsShow>();
			LevelUnitInfoReader level = Kit.Obj("Level", menu).Add<LevelUnitInfoReader>();
			level.lvLabel = Kit.Label(level.gameObject, "Label(Level)");
			level.expLabel = Kit.Label(level.gameObject, "Label(Exp)");
			level.expProgressFgSprite = Kit.Sprite(level.gameObject, "Sprite(ExpFg)", "ExpBarFg");
			level.rankLogoSprite = Kit.Sprite(level.gameObject, "Sprite(Rank)", "Rank_1");

			Kit1(menu, "SinglePlayer", UIButtonEventKit.ButtonName.SiglePlayer);
			Kit1(menu, "Multiplayer", UIButtonEventKit.ButtonName.MultiplayerLocalBtn);
			Kit1(menu, "CopsNRobbers", UIButtonEventKit.ButtonName.CNR);
			Kit1(menu, "Store", UIButtonEventKit.ButtonName.Store);
			Kit1(menu, "Profile", UIButtonEventKit.ButtonName.Equipment);
			Kit1(menu, "MoreGame", UIButtonEventKit.ButtonName.MoreGameScene);
			Kit1(menu, "Help", UIButtonEventKit.ButtonName.ToHelpScene);
			Kit1(menu, "Leaderboard", UIButtonEventKit.ButtonName.Leaderboard);
			Kit1(menu, "LocalLeaderboard", UIButtonEventKit.ButtonName.InnerLeaderboard);
			Kit1(menu, "Facebook", UIButtonEventKit.ButtonName.Facebook);
			Kit1(menu, "Twitter", UIButtonEventKit.ButtonName.Twitter);
			Menu1(menu, "GetGift", UIMainMenuBtnEvent.ButtonName.GetGift);
			Menu1(menu, "Lottery", UIMainMenuBtnEvent.ButtonName.Lottery);
			Menu1(menu, "FreeCoins", UIMainMenuBtnEvent.ButtonName.FreeCoins);
			Menu1(menu, "GetCoins", UIMainMenuBtnEvent.ButtonName.GetCoins);
			foreach (ExpTestButton.Type t in new[] { ExpTestButton.Type.ExpAdd, ExpTestButton.Type.CoinsAdd, ExpTestButton.Type.ResetAll })
				Role<ExpTestButton>(Kit.Button(menu, "Image Button(" + t + ")", "TestBtn", t.ToString()), b => { b.buttonType = t; b.infoReader = level; });

			GameObject board = Kit.Panel(root, "Panel(LocalLeaderboard)");
			Kit1(board, "Back", UIButtonEventKit.ButtonName.InnerLeaderboardBack);

			GameObject gift = Kit.Panel(root, "Panel(GiftPack)");
			Menu1(gift, "Facebook", UIMainMenuBtnEvent.ButtonName.Facebook);
			Menu1(gift, "Twitter", UIMainMenuBtnEvent.ButtonName.Twitter);
			Menu1(gift, "Close", UIMainMenuBtnEvent.ButtonName.CloseGetGiftPanel);
			GameObject lottery = Kit.Panel(root, "Panel(Lottery)");
			Kit.Label(lottery, "Label(Coins)").gameObject.Add<UIDataReader>().intDataRefresh = UIDataReader.IntDataName.IntData_5;
			UILabel prize = Kit.Label(lottery, "Label(Prize)");
			Menu1(lottery, "Start", UIMainMenuBtnEvent.ButtonName.StartToLottery);
			Menu1(lottery, "SlotRule", UIMainMenuBtnEvent.ButtonName.OpenSlotRulePanel);
			Menu1(lottery, "Close", UIMainMenuBtnEvent.ButtonName.CloseLotteryPanel);
			GameObject rule = Kit.Panel(root, "Panel(SlotRule)");
			Kit.Label(rule, "Label(Rule)", "Press Start to draw: every draw wins coins.");
			Menu1(rule, "Close", UIMainMenuBtnEvent.ButtonName.CloseSlotRulePanel);
			GameObject rating = Kit.Panel(root, "Panel(RatingPop)");
			foreach (RatingPopButtonEvent.ButtonName r in new[] { RatingPopButtonEvent.ButtonName.RatingNow, RatingPopButtonEvent.ButtonName.RemindLater, RatingPopButtonEvent.ButtonName.NeverRemind })
				Role<RatingPopButtonEvent>(Kit.Button(rating, "Image Button(" + r + ")", r + "Btn"), b => b.buttonName = r);
			foreach (GameObject p in new[] { gift, lottery, rule, rating }) p.SetActive(false);

			GameObject director = Kit.Obj("Director");
			MainMenuDirector main = director.Add<MainMenuDirector>();
			main.MainMenuPanel = menu;
			main.RatingPopPanel = rating;
			main.GiftPackPanel = gift;
			main.LotteryPanel = lottery;
			main.SlotRulePanel = rule;
			main.LotteryPrizeLabel = prize;
			Loading(director.Add<UIMenuDirector>(), root);
			director.Add<UIMenuDirectorExt>();
			director.Add<SponsorPayDirector>();
			director.Add<ADSDirector>();
			director.Add<AudioSource>();
			director.Add<MenuRandomSoundEffect>().mSoundEffects = new[] { Kit.Clip("MenuSound1"), Kit.Clip("MenuSound2"), Kit.Clip("MenuSound3") };
			Kit.Obj("FacebookGUIManager").Add<FacebookGUIManager>();
		}

		static GameObject More1(GameObject parent, string name, UIMoreGameBtnEvent.ButtonName role)
		{
			return Role<UIMoreGameBtnEvent>(Kit.Button(parent, "Image Button(" + name + ")", name + "Btn"), b => b.buttonName = role);
		}

		[Scene("MoreGame")]
		static void MoreGame()
		{
			GameObject root = Kit.UIRoot();
			GameObject panel = Kit.Panel(root, "Panel(MoreGame)");
			Kit.Texture(panel, "Texture(OtherGame)", Kit.Tex("OtherGamePoster"));
			More1(panel, "MainMenu", UIMoreGameBtnEvent.ButtonName.MainMenu);
			More1(panel, "Download", UIMoreGameBtnEvent.ButtonName.DownloadCNRFps);
			More1(panel, "SendEmail", UIMoreGameBtnEvent.ButtonName.SendEmail);
			Kit.Obj("Director").Add<UIMoreGameDirector>();
		}
	}
}
