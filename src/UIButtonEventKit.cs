/*
 * Routes clicks on UI buttons to game actions, chosen by the buttonName picked for each instance
 * in the inspector. OnClick switches on that value and does one of several things: it forwards
 * many cases to the UIMenuDirectorExt or UIMenuDirector singletons, loads a scene by name, or
 * writes a PlayerPrefs flag. The InnerLeaderboard and InnerLeaderboardBack buttons share a panel
 * found by name. Start hides that panel, OnClick fades it in or out, and the PushInnerLeaderboard
 * coroutine deactivates it once a fade-out ends. OnPress separately flips a stored fire flag for
 * the FpsFire button.
 */
using UnityEngine;
using System.Collections;

public class UIButtonEventKit : MonoBehaviour {
	
	/** HOW TO:
	 * 1.Attach target button with this class.
	 * 2.Set button identity.
	 * 3.Add code in your handler class.
	 */
	public enum ButtonName
    {
        /// <summary>
        /// Nil and FpsFire have no OnClick case, so a click on them falls to the default branch and
        /// does nothing; FpsFire is acted on only in OnPress.
        /// </summary>
        Nil,
        Pause,
        Mainmenu,
        Resume,
        Restart,
        Play,
        Mod1,
        Mod2,
        Mod3,
        Leaderboard,
        InnerLeaderboard,
        InnerLeaderboardBack,
        MultiplayerLocalBtn,
        Prop,
        Facebook,
        Twitter,
        Fire,
        Jump,
        RightTap,
        SiglePlayer,
        CNR,
        Upgrade_AK,
        Upgrade_M4,
        Upgrade_Deagle,
        Upgrade_Rifle,
        Cancel,
        VerifyOK,
        TipsOK,
        Store,
        Coins,
        Item1,
        Item2,
        Item3,
        Item4,
        Item5,
        Item6,
        Item7,
        Item8,
        AddBullet,
        Quit,
        Respawn,
        CRRestart,
        Chat,
        SendMsg,
        Aim,
        TopUp,
        TopDown,
        BottomUp,
        BottomDown,
        GotoHall,
        PushChatText,
        FpsFire,
        WeaponSwitch,
        Equipment,
        Reload,
        NewRound,
        MoreGameScene,
        SwitchLeft,
        SwitchRight,
        ToHelpScene
    }

    /// <summary>
    /// Set per instance; this single value selects the branch taken in OnClick, OnPress and Start,
    /// so one component type serves every button.
    /// </summary>
    public ButtonName buttonName;
    /// <summary>
    /// Assigned only in Start, and only for the InnerLeaderboard and InnerLeaderboardBack buttons;
    /// on every other button it stays null, which is why each use checks for null first.
    /// </summary>
    private GameObject InnerLeaderboard;


	void OnClick()
    {
        // A disabled component ignores clicks, so turning the component off silences the button
        // without removing it.
        if (!enabled) return;

        switch (buttonName)
        {
            #region common controls
            case ButtonName.Pause:
                UIMenuDirectorExt.mInstance.PauseBtnPressed();
                break;

            case ButtonName.Mainmenu:
                Application.LoadLevel("LoadingToMenu");
                break;

            case ButtonName.Resume:
                UIMenuDirectorExt.mInstance.ResumeBtnPressed();
				
                break;

            case ButtonName.Restart:
                UIMenuDirectorExt.mInstance.RestartBtnPressed();
                break;


            case ButtonName.Play:
                UIMenuDirectorExt.mInstance.PlayBtnPressed();
                break;

            case ButtonName.Mod1:
                // The three mode buttons differ only in which SceneModTag value they pass: Mod1
                // passes SceneModTag_1, and so on up to Mod3.
                UIMenuDirectorExt.mInstance.ModBtnPressed(UIMenuDirector.SceneModTag.SceneModTag_1);
                break;

            case ButtonName.Mod2:
                UIMenuDirectorExt.mInstance.ModBtnPressed(UIMenuDirector.SceneModTag.SceneModTag_2);

                break;
            case ButtonName.Mod3:
                UIMenuDirectorExt.mInstance.ModBtnPressed(UIMenuDirector.SceneModTag.SceneModTag_3);
                break;


            case ButtonName.Leaderboard:
                UIMenuDirectorExt.mInstance.LeaderboardBtnPressed();
                break;

            case ButtonName.InnerLeaderboard:

                // The panel was deactivated by PushInnerLeaderboard after the startup fade, so it
                // must be reactivated before fading it in. The alpha tween then runs to 1 over 0.4
                // seconds.
                if (InnerLeaderboard != null)
                {
                    InnerLeaderboard.SetActive(true);
                    TweenAlpha.Begin(InnerLeaderboard,0.4f, 1);
                }

                break;


            case ButtonName.InnerLeaderboardBack:
                if (InnerLeaderboard != null)
                {   
                    // Fades the panel to alpha 0 over 0.05 seconds, then deactivates it after the
                    // same 0.05-second delay, so it disappears only once the fade has run.
                    TweenAlpha.Begin(InnerLeaderboard, 0.05f, 0);  
                    StartCoroutine(PushInnerLeaderboard(0.05f));
                    
                }
               
                break;

            case ButtonName.MultiplayerLocalBtn:
                UIMenuDirectorExt.mInstance.PlayBtnPressed(UIMenuDirector.SceneTag.MultiplayerLocal);
                break;

            // Acts only when the child Label shows non-empty text. The child Sprite's sprite name
            // is passed as the prop's identity, so the sprite name must match what PropBtnPressed
            // expects.
            case ButtonName.Prop:
                //press the button with text
                if (transform.Find("Label").GetComponent<UILabel>().text.Length > 0)  
                    UIMenuDirectorExt.mInstance.PropBtnPressed(transform.Find("Sprite").GetComponent<UISprite>().spriteName);
                break;

            // Both share buttons follow the same order: the text field on MainMenuDirector is
            // assigned first, and then its matching Gen method is called.
            case ButtonName.Facebook:
                MainMenuDirector.mInstance.facebookTextStr = "I'm playing Cops N Robbers(FPS) - Mine Mini Game. Top 1 pixel online FPS game on Appstore!!! Join me, guys!";
                MainMenuDirector.mInstance.GenFacebookEvent();
                break;
            case ButtonName.Twitter:
                MainMenuDirector.mInstance.twitterTextStr = "I'm playing Cops N Robbers. Join me, guys! https://itunes.apple.com/us/app/cops-n-robbers-mine-mini-game/id686365571?mt=8";
                MainMenuDirector.mInstance.GenTwitterEvent();
                break;

            #endregion

            #region Game common

            case ButtonName.Fire:
                UIMenuDirectorExt.mInstance.FireBtnPressed();
                break;

            case ButtonName.Jump:
                UIMenuDirectorExt.mInstance.JumpBtnPressed();
                break;

            case ButtonName.RightTap:
                UIMenuDirectorExt.mInstance.RightTapPressed();
                break;

            #endregion
            
            
            #region MainMenu

            case ButtonName.SiglePlayer:
                UIMenuDirectorExt.mInstance.PlayBtnPressed(UIMenuDirector.SceneTag.SinglePlayer);
                break;

            case ButtonName.CNR:
                UIMenuDirectorExt.mInstance.PlayBtnPressed(UIMenuDirector.SceneTag.CNR);
                break;
            #endregion

            #region Inventory
            case ButtonName.Upgrade_AK:
                // Each upgrade button maps to one UserDataKit.Weapon_Type value, for example
                // Upgrade_Deagle passes Weapon_Type.Deagle.
                UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.AK);
                break;

            case ButtonName.Upgrade_M4:
                UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.M4);
                break;
            case ButtonName.Upgrade_Deagle:
                UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.Deagle);
                break;

            case ButtonName.Upgrade_Rifle:
                UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.Rifle);
                break;


            case ButtonName.Cancel:
                UIMenuDirectorExt.mInstance.CancelBtnPressed();
                break;

            case ButtonName.VerifyOK:
                UIMenuDirectorExt.mInstance.VerifyOKBtnPressed();
                break;

            case ButtonName.TipsOK:
                UIMenuDirectorExt.mInstance.TipsOKBtnPressed();
                break;

            #endregion


            #region Store

            case ButtonName.Store:
                UIMenuDirectorExt.mInstance.StoreBtnPressed();
                break;

            case ButtonName.Coins:
                UIMenuDirectorExt.mInstance.CoinsBtnPressed();
                break;

            case ButtonName.Item1:
                // Each item button passes its own ButtonName value, so BuyBtnPressed tells the
                // eight items apart by this enum, not by a separate item id.
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item1);
                break;


            case ButtonName.Item2:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item2);
                break;
            case ButtonName.Item3:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item3);
                break;
            case ButtonName.Item4:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item4);
                break;
            case ButtonName.Item5:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item5);
                break;
            case ButtonName.Item6:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item6);
                break;
            case ButtonName.Item7:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item7);
                break;
            case ButtonName.Item8:
                UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item8);
                break;

            case ButtonName.AddBullet:
                UIMenuDirectorExt.mInstance.AddBulletBtnPressed();
                break;

            #endregion

            #region Common FPS
            case ButtonName.Quit:
                UIMenuDirectorExt.mInstance.QuitBtnPressed();
                break;
            #endregion


            #region Common FPS Multiplayer
            case ButtonName.Respawn:
                UIMenuDirectorExt.mInstance.RespawnBtnPressed();
                break;
            case ButtonName.CRRestart:
                UIMenuDirectorExt.mInstance.CRRestartBtnPressed();
                break;
            #endregion

            #region Common FPS Chat
            case ButtonName.Chat:
                UIMenuDirectorExt.mInstance.ChatBtnPressed();
                break;

            case ButtonName.SendMsg:
                UIMenuDirectorExt.mInstance.SendMsgBtnPressed();
                break;
            #endregion


            #region fps aim
            case ButtonName.Aim:
                UIMenuDirectorExt.mInstance.AimBtnPressed();
                break;
            #endregion

            #region fps bottom hedge

            case ButtonName.BottomUp:
                UIMenuDirectorExt.mInstance.BottomUpBtnPressed();
                break;

            case ButtonName.BottomDown:
                UIMenuDirectorExt.mInstance.BottomDownBtnPressed();
                break;
            #endregion

            #region fps top hedge
            case ButtonName.TopUp:
                UIMenuDirectorExt.mInstance.TopUpBtnPressed();
                break;

            case ButtonName.TopDown:
                UIMenuDirectorExt.mInstance.TopDownBtnPressed();
                break;
            #endregion

            case ButtonName.GotoHall:
                Application.LoadLevel("MultiplayerSelect");
                break;

            case ButtonName.PushChatText:

                // Toggles chat text visibility. When isShowChatText is true, this calls
                // PushChatTextEvent(true), clears the flag and shows the "PushChatText" art.
                // Otherwise it calls PushChatTextEvent(false), sets the flag and shows
                // "PopChatText". The next click therefore reverses the last one.
                if (UIMenuDirector.mInstance.isShowChatText == true)
                {
                    UIMenuDirector.mInstance.PushChatTextEvent(true);
                    UIMenuDirector.mInstance.isShowChatText = false;
                    // The image button's normalSprite and the child sprite are both changed, so
                    // the button's idle state matches the sprite shown now.
                    this.gameObject.GetComponent<UIImageButton>().normalSprite = "PushChatText";
                    this.gameObject.GetComponentInChildren<UISprite>().spriteName = "PushChatText";
                }
                else
                {
                    UIMenuDirector.mInstance.PushChatTextEvent(false);
                    UIMenuDirector.mInstance.isShowChatText = true;
                    this.gameObject.GetComponent<UIImageButton>().normalSprite = "PopChatText";
                    this.gameObject.GetComponentInChildren<UISprite>().spriteName = "PopChatText";
                }

                break;
            case ButtonName.WeaponSwitch:
                // Only sets the flag to true; this class never sets it back to false.
                UIMenuDirector.mInstance.isSwitched = true;
                break;

            case ButtonName.Equipment:
                Application.LoadLevel("ProfileScene");
                break;

            case ButtonName.Reload:
                // Stores 1 under a PlayerPrefs key instead of calling a method. The two
                // weapon-swipe buttons below do the same. This class never writes these keys back
                // to 0.
                PlayerPrefs.SetInt("FpsReload", 1);
                break;

            case ButtonName.NewRound:

                UIMenuDirectorExt.mInstance.StrongHoldNewRoundBtnPressed();
                break;

            case ButtonName.MoreGameScene:
                Application.LoadLevel("MoreGame");
                break;

            case ButtonName.SwitchLeft:
                PlayerPrefs.SetInt("WeaponSwipeLeft", 1);
                break;

            case ButtonName.SwitchRight:
                PlayerPrefs.SetInt("WeaponSwipeRight", 1);
                break;
			case ButtonName.ToHelpScene:
				Application.LoadLevel("Help");
				break;
            default:
                break;
        }
    }
    

    void OnPress()
    {
        // Each call flips the stored value: 0 becomes 1, and 1 (or any other nonzero value)
        // becomes 0. A key that has never been written reads as the default 0, so the first call
        // stores 1.
        if (buttonName ==  ButtonName.FpsFire)
        {
            if (PlayerPrefs.GetInt("FpsOnFire", 0) == 0)
            {
                PlayerPrefs.SetInt("FpsOnFire", 1);
            }
            else
            {
                PlayerPrefs.SetInt("FpsOnFire", 0);
            }
        }
    }


	// Use this for initialization
	void Start () {
        // At startup the panel is faded to alpha 0 over 0.05 seconds and then deactivated by the
        // coroutine, so the leaderboard starts hidden. The InnerLeaderboardBack branch below runs
        // identical steps so that either button can find and hide the panel.
        if (buttonName == ButtonName.InnerLeaderboard)
        {
            // GameObject.Find only returns active objects, so if the panel is already inactive
            // when this Start runs, the field stays null and this button's click case does
            // nothing.
            InnerLeaderboard = GameObject.Find("Panel(LocalLeaderboard)");

            if (InnerLeaderboard != null)
            {
                TweenAlpha.Begin(InnerLeaderboard, 0.05f, 0);
                StartCoroutine(PushInnerLeaderboard(0.05f));
            } 
        }

        if (buttonName == ButtonName.InnerLeaderboardBack)
        {
            InnerLeaderboard = GameObject.Find("Panel(LocalLeaderboard)");

            if (InnerLeaderboard != null)
            {
                TweenAlpha.Begin(InnerLeaderboard, 0.05f, 0);
                StartCoroutine(PushInnerLeaderboard(0.05f));
            } 
        }
	}
	
	// Update is called once per frame
	void Update () {
        switch (buttonName)
        {
            case ButtonName.Mod1:


                break;

            case ButtonName.Mod2:
                

                break;
                            

            case ButtonName.Leaderboard:
              
                break;

            case ButtonName.MultiplayerLocalBtn:
                
                break;

            case ButtonName.SiglePlayer:
                
                break;

            case ButtonName.CNR:
                
                break;

			default:
                break;

        }
	}

    IEnumerator PushInnerLeaderboard(float seconds)
    {
        // The delay passed in matches the fade time given to TweenAlpha.Begin, so deactivation
        // happens just as the fade reaches zero.
        yield return new WaitForSeconds(seconds);
        // Rechecked after the wait because the panel may have been destroyed during the delay.
        if (InnerLeaderboard != null)
        {
            InnerLeaderboard.SetActive(false);
        }  
        
    }



	


}
