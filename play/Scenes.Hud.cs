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
			// Buttons are built in a fixed order: Pause, Chat and Jump, then the round's own
			// buttons, then Aim, AddBullet, BottomUp and TopDown.
			GameObject ctrl = Kit.Panel(root, "Panel(Control)");
			Btn<UIButtonEventKit>(ctrl, "Pause", x => x.buttonName = UIButtonEventKit.ButtonName.Pause);
			Btn<UIButtonEventKit>(ctrl, "Chat", x => x.buttonName = UIButtonEventKit.ButtonName.Chat);
			Btn<UIButtonEventKit>(ctrl, "Jump", x => x.buttonName = UIButtonEventKit.ButtonName.Jump);
			// The foreach variable is new on each pass, so each button keeps its own name.
			foreach (UIButtonEventKit.ButtonName b in controls) Btn<UIButtonEventKit>(ctrl, b.ToString(), x => x.buttonName = b);
			Btn<UIButtonEventKit>(ctrl, "Aim", x => x.buttonName = UIButtonEventKit.ButtonName.Aim);
			Btn<UIButtonEventKit>(ctrl, "AddBullet", x => x.buttonName = UIButtonEventKit.ButtonName.AddBullet);
			Btn<UIButtonEventKit>(ctrl, "BottomUp", x => x.buttonName = UIButtonEventKit.ButtonName.BottomUp);
			Btn<UIButtonEventKit>(ctrl, "TopDown", x => x.buttonName = UIButtonEventKit.ButtonName.TopDown);

			GameObject pause = Kit.Panel(root, "Panel(Pause)");
			Kit.Label(pause, "Label(Pause)", "Paused");
			Btn<UIButtonEventKit>(pause, "Resume", x => x.buttonName = UIButtonEventKit.ButtonName.Resume);
			Btn<UIButtonEventKit>(pause, "Restart", x => x.buttonName = UIButtonEventKit.ButtonName.Restart);
			Btn<UIButtonEventKit>(pause, "Mainmenu", x => x.buttonName = UIButtonEventKit.ButtonName.Mainmenu);
			UISlider slider = Kit.Obj("Slider(Sensitivity)", pause).Add<UISlider>();
			// The lookup runs once, at build time. A Sliderotate added later does not become the
			// receiver.
			Sliderotate look = (Sliderotate)Object.FindObjectOfType(typeof(Sliderotate));
			if (look != null) slider.eventReceiver = look.gameObject;
			slider.gameObject.Add<SensitivitySliderInit>();
			foreach (PauseCheckBox.cbType t in new[] { PauseCheckBox.cbType.SystemMsgSwitchCheckbox, PauseCheckBox.cbType.SendToTeamCheckbox, PauseCheckBox.cbType.ReceiveCheckbox })
			{
				// SystemMsgSwitchCheckbox becomes "Checkbox(SystemMsg)", SendToTeamCheckbox
				// becomes "Checkbox(SendToTeam)" and ReceiveCheckbox becomes "Checkbox(Receive)".
				GameObject box = Kit.Obj("Checkbox(" + t.ToString().Replace("Switch", "").Replace("Checkbox", "") + ")", pause);
				box.Add<BoxCollider>();
				box.Add<UICheckbox>();
				box.Add<PauseCheckBox>().type = t;
				Kit.Label(box, "Label", t == PauseCheckBox.cbType.SystemMsgSwitchCheckbox ? "Hide system messages" : t == PauseCheckBox.cbType.SendToTeamCheckbox ? "Send to my team only" : "Receive my team only");
			}
			// Nested under the pause panel, so it is active in the hierarchy only while the pause
			// panel is.
			GameObject weapons = Kit.Panel(pause, "Panel(Weapons)");
			Reader(weapons, "Label(Coins)", UIDataReader.IntDataName.IntData_7);
			foreach (UIButtonEventKit.ButtonName b in new[] { UIButtonEventKit.ButtonName.Upgrade_Deagle, UIButtonEventKit.ButtonName.Upgrade_M4, UIButtonEventKit.ButtonName.Upgrade_AK, UIButtonEventKit.ButtonName.Upgrade_Rifle })
				Btn<UIButtonEventKit>(weapons, b.ToString(), x => x.buttonName = b);
			GameObject over = Kit.Panel(root, "Panel(GameOver)");
			Kit.Label(over, "Label(GameOver)", "Game Over");
			Btn<UIButtonEventKit>(over, "Restart", x => x.buttonName = UIButtonEventKit.ButtonName.Restart);
			Btn<UIButtonEventKit>(over, "Mainmenu", x => x.buttonName = UIButtonEventKit.ButtonName.Mainmenu);
			// YouDie offers Respawn, while YouWin and YouLose offer CRRestart. All three also
			// offer Quit and Mainmenu.
			foreach (string end in new[] { "YouWin", "YouLose", "YouDie" })
			{
				GameObject p = Kit.Panel(root, "Panel(" + end + ")");
				Kit.Label(p, "Label(" + end + ")", end == "YouWin" ? "You Win!" : end == "YouLose" ? "You Lose!" : "You Die!");
				if (end == "YouDie") Btn<UIButtonEventKit>(p, "Respawn", x => x.buttonName = UIButtonEventKit.ButtonName.Respawn);
				else Btn<UIButtonEventKit>(p, "CRRestart", x => x.buttonName = UIButtonEventKit.ButtonName.CRRestart);
				Btn<UIButtonEventKit>(p, "Quit", x => x.buttonName = UIButtonEventKit.ButtonName.Quit);
				Btn<UIButtonEventKit>(p, "Mainmenu", x => x.buttonName = UIButtonEventKit.ButtonName.Mainmenu);
			}

			GameObject chatPanel = Kit.Panel(root, "Panel(Chat)");
			GameObject input = Kit.Obj("Input(Chat)", chatPanel);
			input.Add<BoxCollider>();
			// The shown label is the input's child named Label, which the type command finds and
			// fills before sending OnSubmit.
			input.Add<UIInputOnSubmit>().showLabel = Kit.Label(input, "Label");
			Btn<UIButtonEventKit>(chatPanel, "SendMsg", x => x.buttonName = UIButtonEventKit.ButtonName.SendMsg);
			GameObject chatText = Kit.Panel(root, "Panel(ChatText)");
			// The chat text reader gets the back sprite that is built beside it.
			Reader(chatText, "ChatText", chat).TextBackSprite = Kit.Sprite(chatText, "Sprite(ChatBack)", "ChatBack").gameObject;
			GameObject chatBar = Kit.Panel(root, "Panel(ChatBar)");
			chatBar.transform.localPosition = new Vector3(0, -240, 0); // down, as BottomUp (shown at the start) says
			// Only the normal sprite is replaced after the button is built.
			Btn<UIButtonEventKit>(chatBar, "PushChatText", x => x.buttonName = UIButtonEventKit.ButtonName.PushChatText).GetComponent<UIImageButton>().normalSprite = "PopChatText";
			Btn<UIButtonEventKit>(chatBar, "BottomDown", x => x.buttonName = UIButtonEventKit.ButtonName.BottomDown);
			GameObject top = Kit.Panel(root, "Panel(Top)");
			Btn<UIButtonEventKit>(top, "TopUp", x => x.buttonName = UIButtonEventKit.ButtonName.TopUp);
			// These empty panels are built only so that they exist under their names.
			Kit.Panel(root, "Panel(LeftMenu)");
			Kit.Panel(root, "Panel(RightMenu)");

			GameObject lost = Kit.Panel(root, "Panel(LostConnection)");
			Kit.Label(lost, "Label(LostConnection)", "Lost connection");
			Btn<UIButtonEventKit>(lost, "GotoHall", x => x.buttonName = UIButtonEventKit.ButtonName.GotoHall);
			GameObject tips = Kit.Panel(root, "Panel(AddBulletTips)");
			Kit.Label(tips, "Label(AddBulletTips)");
			GameObject verify = Kit.Panel(root, "Panel(Verify)");
			Kit.Label(verify, "Label(Verify)");
			Btn<UIButtonEventKit>(verify, "VerifyOK", x => x.buttonName = UIButtonEventKit.ButtonName.VerifyOK);
			Btn<UIButtonEventKit>(verify, "Cancel", x => x.buttonName = UIButtonEventKit.ButtonName.Cancel);
			GameObject tipsPanel = Kit.Panel(root, "Panel(Tips)");
			Kit.Label(tipsPanel, "Label(Tips)", "Not enough coins!");
			Btn<UIButtonEventKit>(tipsPanel, "TipsOK", x => x.buttonName = UIButtonEventKit.ButtonName.TipsOK);
			// Builds Panel(ToolBar), Panel(Coins) and Panel(CoinTips), each empty.
			foreach (string p in new[] { "ToolBar", "Coins", "CoinTips" }) Kit.Panel(root, "Panel(" + p + ")");
			GameObject result = Kit.Panel(root, "Panel(Result)");
			Btn<UIButtonEventKit>(result, "NewRound", x => x.buttonName = UIButtonEventKit.ButtonName.NewRound);

			// The director comes last, after every panel. UIMenuDirectorExt goes onto it before
			// UIMenuDirector.
			GameObject director = Kit.Obj("Director");
			director.Add<UIMenuDirectorExt>();
			return director.Add<UIMenuDirector>();
		}
	}
}
