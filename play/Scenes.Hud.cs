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
		/// Chat and Jump, before Aim, AddBullet and the slide buttons that stay (BottomUp, TopDown).
		/// The pause panel holds the settings (the sensitivity slider, whose receiver is the scene's
		/// Sliderotate if it is built already, and the chat checkboxes) and the weapon upgrades.</summary>
		static UIMenuDirector Hud(GameObject root, UIDataReader.IntDataName chat, params UIButtonEventKit.ButtonName[] controls)
		{
			GameObject ctrl = Kit.Panel(root, "Panel(Control)");
			Kit1(ctrl, "Pause", UIButtonEventKit.ButtonName.Pause);
			Kit1(ctrl, "Chat", UIButtonEventKit.ButtonName.Chat);
			Kit1(ctrl, "Jump", UIButtonEventKit.ButtonName.Jump);
			foreach (UIButtonEventKit.ButtonName b in controls) Kit1(ctrl, b.ToString(), b);
			Kit1(ctrl, "Aim", UIButtonEventKit.ButtonName.Aim);
			Kit1(ctrl, "AddBullet", UIButtonEventKit.ButtonName.AddBullet);
			Kit1(ctrl, "BottomUp", UIButtonEventKit.ButtonName.BottomUp);
			Kit1(ctrl, "TopDown", UIButtonEventKit.ButtonName.TopDown);

			GameObject pause = Kit.Panel(root, "Panel(Pause)");
			Kit.Label(pause, "Label(Pause)", "Paused");
			Kit1(pause, "Resume", UIButtonEventKit.ButtonName.Resume);
			Kit1(pause, "Restart", UIButtonEventKit.ButtonName.Restart);
			Kit1(pause, "Mainmenu", UIButtonEventKit.ButtonName.Mainmenu);
			UISlider slider = Kit.Obj("Slider(Sensitivity)", pause).Add<UISlider>();
			Sliderotate look = (Sliderotate)Object.FindObjectOfType(typeof(Sliderotate));
			if (look != null) slider.eventReceiver = look.gameObject;
			slider.gameObject.Add<SensitivitySliderInit>();
			foreach (PauseCheckBox.cbType t in new[] { PauseCheckBox.cbType.SystemMsgSwitchCheckbox, PauseCheckBox.cbType.SendToTeamCheckbox, PauseCheckBox.cbType.ReceiveCheckbox })
			{
				GameObject box = Kit.Obj("Checkbox(" + t.ToString().Replace("Switch", "").Replace("Checkbox", "") + ")", pause);
				box.Add<BoxCollider>();
				box.Add<UICheckbox>();
				box.Add<PauseCheckBox>().type = t;
				Kit.Label(box, "Label", t == PauseCheckBox.cbType.SystemMsgSwitchCheckbox ? "Hide system messages" : t == PauseCheckBox.cbType.SendToTeamCheckbox ? "Send to my team only" : "Receive my team only");
			}
			GameObject weapons = Kit.Panel(pause, "Panel(Weapons)");
			Kit.Label(weapons, "Label(Coins)").gameObject.Add<UIDataReader>().intDataRefresh = UIDataReader.IntDataName.IntData_7;
			foreach (UIButtonEventKit.ButtonName b in new[] { UIButtonEventKit.ButtonName.Upgrade_Deagle, UIButtonEventKit.ButtonName.Upgrade_M4, UIButtonEventKit.ButtonName.Upgrade_AK, UIButtonEventKit.ButtonName.Upgrade_Rifle })
				Kit1(weapons, b.ToString(), b);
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
			chatBar.transform.localPosition = new Vector3(0, -240, 0); // down, as BottomUp (shown at the start) says
			Kit1(chatBar, "PushChatText", UIButtonEventKit.ButtonName.PushChatText).GetComponent<UIImageButton>().normalSprite = "PopChatText";
			Kit1(chatBar, "BottomDown", UIButtonEventKit.ButtonName.BottomDown);
			GameObject top = Kit.Panel(root, "Panel(Top)");
			Kit1(top, "TopUp", UIButtonEventKit.ButtonName.TopUp);
			Kit.Panel(root, "Panel(LeftMenu)");
			Kit.Panel(root, "Panel(RightMenu)");

			Kit.Label(Kit.Panel(root, "Panel(LostConnection)"), "Label(LostConnection)", "Lost connection");
			GameObject tips = Kit.Panel(root, "Panel(AddBulletTips)");
			Kit.Label(tips, "Label(AddBulletTips)");
			GameObject verify = Kit.Panel(root, "Panel(Verify)");
			Kit.Label(verify, "Label(Verify)");
			Kit1(verify, "VerifyOK", UIButtonEventKit.ButtonName.VerifyOK);
			Kit1(verify, "Cancel", UIButtonEventKit.ButtonName.Cancel);
			GameObject tipsPanel = Kit.Panel(root, "Panel(Tips)");
			Kit.Label(tipsPanel, "Label(Tips)", "Not enough coins!");
			Kit1(tipsPanel, "TipsOK", UIButtonEventKit.ButtonName.TipsOK);
			foreach (string p in new[] { "ToolBar", "Coins", "CoinTips" }) Kit.Panel(root, "Panel(" + p + ")");
			GameObject result = Kit.Panel(root, "Panel(Result)");
			Kit1(result, "NewRound", UIButtonEventKit.ButtonName.NewRound);

			GameObject director = Kit.Obj("Director");
			director.Add<UIMenuDirectorExt>();
			return director.Add<UIMenuDirector>();
		}
	}
}
