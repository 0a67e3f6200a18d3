// Scene builders of the store, the help page and the single-player mode select.
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>The loading screen that UIMenuDirector shows in place of ui before it loads a round.</summary>
		static void Loading(UIMenuDirector director, GameObject ui)
		{
			// A separate UIRoot(Loading) carries the loading label, and lUIRootLoading gets the
			// caller's UI. SingleplayerSelect and MainMenu both pass their own root.
			director.mUIRootLoading = Kit.UIRoot("UIRoot(Loading)");
			Kit.Label(director.mUIRootLoading, "Label(Loading)", "Loading...");
			director.lUIRootLoading = ui;
		}

		[Scene("StoreScene")]
		static void StoreScene()
		{
			GameObject root = Kit.UIRoot();
			GameObject store = Kit.Panel(root, "Panel(Store)");
			Kit.Label(store, "Label(PurchaseStaus)").gameObject.Add<PuchaseStausLabel>();
			Btn<UIButtonEventKit>(store, "Back", x => x.buttonName = UIButtonEventKit.ButtonName.Mainmenu);
			Btn<UIButtonEventKit>(store, "Coins", x => x.buttonName = UIButtonEventKit.ButtonName.Coins);
			// Btn runs the lambda at once, so each pass reads its own i: i = 2 sets Item1 + 2 on
			// Image Button(Item3).
			for (int i = 0; i < 8; i++) Btn<UIButtonEventKit>(store, "Item" + (i + 1), x => x.buttonName = UIButtonEventKit.ButtonName.Item1 + i);
			GameObject coins = Kit.Panel(root, "Panel(Coins)");
			// The coins panel reads slot 5, the same slot as the main menu's coin label.
			Reader(coins, "Label(Coins)", UIDataReader.IntDataName.IntData_5);

			GameObject director = Kit.Obj("Director");
			// The store, menu and menu-extension directors share one Director object.
			director.Add<UIStoreDirector>();
			director.Add<UIMenuDirector>();
			director.Add<UIMenuDirectorExt>();
			director.Add<AudioSource>();
			// StoreEventLinstener gets two coin clips, and an AudioSource sits on the same
			// Director object.
			director.Add<StoreEventLinstener>().coinClips = new[] { Kit.Clip("Coin1"), Kit.Clip("Coin2") };
			Kit.Obj("BillingManager").Add<BillingManager>();
		}

		[Scene("Help")]
		static void Help()
		{
			// Only a full-page help image and a Back button to the main menu.
			GameObject root = Kit.UIRoot();
			GameObject panel = Kit.Panel(root, "Panel(Help)");
			Kit.Texture(panel, "Texture(Help)", Kit.Tex("HelpPage"));
			Btn<UIButtonEventKit>(panel, "Back", x => x.buttonName = UIButtonEventKit.ButtonName.Mainmenu);
		}

		[Scene("SingleplayerSelect")]
		static void SingleplayerSelect()
		{
			GameObject root = Kit.UIRoot();
			GameObject panel = Kit.Panel(root, "Panel(ModSelect)");
			Btn<UIButtonEventKit>(panel, "Mod1", x => x.buttonName = UIButtonEventKit.ButtonName.Mod1);
			Btn<UIButtonEventKit>(panel, "Mod2", x => x.buttonName = UIButtonEventKit.ButtonName.Mod2);
			Btn<UIButtonEventKit>(panel, "Mod3", x => x.buttonName = UIButtonEventKit.ButtonName.Mod3);
			Btn<UIButtonEventKit>(panel, "Play", x => x.buttonName = UIButtonEventKit.ButtonName.Play);
			Btn<UIButtonEventKit>(panel, "Back", x => x.buttonName = UIButtonEventKit.ButtonName.Mainmenu);

			GameObject director = Kit.Obj("Director");
			// As in MainMenu, the director's loading screen is given this scene's root.
			Loading(director.Add<UIMenuDirector>(), root);
			director.Add<UIMenuDirectorExt>();
		}
	}
}
