// The in-game HUD that the rounds share: the panels UIMenuDirector finds by name in its Awake and
// the buttons of UIButtonEventKit, under a UI root of the round's scene.
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		/// <summary>The round HUD under root, with its director object ("Director": UIMenuDirector and
		/// UIMenuDirectorExt), which it returns. chat is the chat label's reader (IntData_CRMsg or
		/// IntData_CNRMsg); controls are the round's own buttons, added to Panel(Control) after Pause,
		/// Chat and Jump, before Aim and AddBullet.</summary>
		static UIMenuDirector Hud(GameObject root, UIDataReader.IntDataName chat, params UIButtonEventKit.ButtonName[] controls)
		{
			GameObject ctrl = Kit.Panel(root, "Panel(Control)");
			Kit1(ctrl, "Pause", UIButtonEventKit.ButtonName.Pause);
			Kit1(ctrl, "Chat", UIButtonEventKit.ButtonName.Chat);
			Kit1(ctrl, "Jump", UIButtonEventKit.ButtonName.Jump);
			foreach (UIButtonEventKit.ButtonName b in controls) Kit1(ctrl, b.ToString(), b);
			Kit1(ctrl, "Aim", UIButtonEventKit.ButtonName.Aim);
			Kit1(ctrl, "AddBullet", UIButtonEventKit.ButtonName.AddBullet);

			GameObject pause = Kit.Panel(root, "Panel(Pause)");
			Kit.Label(pause, "Label(Pause)", "Paused");
			Kit1(pause, "Resume", UIButtonEventKit.ButtonName.Resume);
			Kit1(pause, "Restart", UIButtonEventKit.ButtonName.Restart);
			Kit1(pause, "Mainmenu", UIButtonEventKit.ButtonName.Mainmenu);
			GameObject over = Kit.Panel(root, "Panel(GameOver)");
			Kit.Label(over, "Label(GameOver)", "Game Over");
			Kit1(over, "Restart", UIButtonEventKit.ButtonName.Restart);
			Kit1(over, "Mainmenu", UIButtonEventKit.ButtonName.Mainmenu);
			foreach (string end in new[] { "YouWin", "YouLose", "YouDie" })
			{
				GameObject p = Kit.Panel(root, "Panel(" + end + ")");
				Kit.Label(p, "Label(" + end + ")", end == "YouWin" ? "You Win!" : end == "YouLose" ? "You Lose!" : "You Die!");
				if (end == "YouDie") Kit1(p, "Respawn", UIButtonEventKit.ButtonName.Respawn);
				else Kit1(p, "CRRestart", UIButtonEventKit.ButtonName.CRRestart);
				Kit1(p, "Quit", UIButtonEventKit.ButtonName.Quit);
				Kit1(p, "Mainmenu", UIButtonEventKit.ButtonName.Mainmenu);
			}

			GameObject chatPanel = Kit.Panel(root, "Panel(Chat)");
			GameObject input = Kit.Obj("Input(Chat)", chatPanel);
			input.Add<BoxCollider>();
			input.Add<UIInputOnSubmit>().showLabel = Kit.Label(input, "Label");
			Kit1(chatPanel, "SendMsg", UIButtonEventKit.ButtonName.SendMsg);
			GameObject chatText = Kit.Panel(root, "Panel(ChatText)");
			UIDataReader reader = Kit.Label(chatText, "ChatText").gameObject.Add<UIDataReader>();
			reader.intDataRefresh = chat;
			reader.TextBackSprite = Kit.Sprite(chatText, "Sprite(ChatBack)", "ChatBack").gameObject;
			GameObject chatBar = Kit.Panel(root, "Panel(ChatBar)");
			Kit1(chatBar, "PushChatText", UIButtonEventKit.ButtonName.PushChatText).GetComponent<UIImageButton>().normalSprite = "PopChatText";
			Kit1(chatBar, "BottomUp", UIButtonEventKit.ButtonName.BottomUp);
			Kit1(chatBar, "BottomDown", UIButtonEventKit.ButtonName.BottomDown);
			GameObject top = Kit.Panel(root, "Panel(Top)");
			Kit1(top, "TopUp", UIButtonEventKit.ButtonName.TopUp);
			Kit1(top, "TopDown", UIButtonEventKit.ButtonName.TopDown);
			Kit.Panel(root, "Panel(LeftMenu)");
			Kit.Panel(root, "Panel(RightMenu)");

			Kit.Label(Kit.Panel(root, "Panel(LostConnection)"), "Label(LostConnection)", "Lost connection");
			GameObject tips = Kit.Panel(root, "Panel(AddBulletTips)");
			Kit.Label(tips, "Label(AddBulletTips)");
			GameObject verify = Kit.Panel(root, "Panel(Verify)");
			Kit.Label(verify, "Label(Verify)");
			Kit1(verify, "VerifyOK", UIButtonEventKit.ButtonName.VerifyOK);
			Kit1(verify, "Cancel", UIButtonEventKit.ButtonName.Cancel);
			Kit1(Kit.Panel(root, "Panel(Tips)"), "TipsOK", UIButtonEventKit.ButtonName.TipsOK);
			foreach (string p in new[] { "ToolBar", "Coins", "Weapons", "CoinTips" }) Kit.Panel(root, "Panel(" + p + ")");
			GameObject result = Kit.Panel(root, "Panel(Result)");
			Kit1(result, "NewRound", UIButtonEventKit.ButtonName.NewRound);

			GameObject director = Kit.Obj("Director");
			director.Add<UIMenuDirectorExt>();
			return director.Add<UIMenuDirector>();
		}
	}
}
