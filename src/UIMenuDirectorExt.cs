/*
 * Button and game-event handlers that turn UI presses into calls on the UIMenuDirector singleton.
 * Most of them show or hide panels with PopPanel and PushPanel, or switch scene with ToScene, and
 * then raise the matching Gen...Event so other code can react. The state they act on lives
 * elsewhere: UIMenuDirector's panels and flags, UserDataKit's coins and weapon levels, PlayerPrefs
 * flags and UIStoreDirector's purchase status. This class keeps only its own static mInstance.
 * Most handlers dereference UIMenuDirector.mInstance, so that director must already be awake when
 * a button fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMenuDirectorExt : MonoBehaviour {

    /// <summary>
    /// Static handle that other scripts use to reach the live instance; it is null before Awake and
    /// after OnDestroy.
    /// </summary>
    public static UIMenuDirectorExt mInstance;

    void Awake()
    {
        mInstance = this;
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        mInstance = null;
    }
    
    // Use this for initialization
    void Start() {
        
    }
    
    // Update is called once per frame
    void Update() {
        
    }

    /// <summary>
    /// ResumeBtnPressed and RestartBtnPressed later push this same PausePanel, so the pop here is
    /// their counterpart.
    /// </summary>
    public void PauseBtnPressed()
    {
        UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.PausePanel);
        UIMenuDirector.mInstance.GenGamePauseEvent();
    }

    /// <summary>
    /// Swaps the screens in one step: the game-over panel is popped and the control panel pushed
    /// before the game-over event goes out.
    /// </summary>
    public void GameOverEvent()
    {
        UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.GameOverPanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.CtrlPanel);
        UIMenuDirector.mInstance.GenGameOverEvent();
    }

    public void MenuBtnPressed()
    {
        UIMenuDirector.mInstance.ToScene(UIMenuDirector.SceneTag.MainMenu);
        UIMenuDirector.mInstance.GenGameMenuEvent();
    }

    /// <summary>
    /// Pushes both the pause and the game-over panels, the two screens that PauseBtnPressed and
    /// GameOverEvent pop, before raising the restart event.
    /// </summary>
    public void RestartBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.PausePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.GameOverPanel);
        UIMenuDirector.mInstance.GenGameResartEvent();
    }

    public void ResumeBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.PausePanel);
        UIMenuDirector.mInstance.GenGameResumeEvent();
    }

    /// <summary>
    /// Replays whatever scene UIMenuDirector holds as curSceneTag; the overload below takes the
    /// scene explicitly. Both raise the same play event after the scene switch.
    /// </summary>
    public void PlayBtnPressed()
    {
        UIMenuDirector.mInstance.ToScene(UIMenuDirector.mInstance.curSceneTag);
        UIMenuDirector.mInstance.GenGamePlayEvent();
    }

    public void PlayBtnPressed(UIMenuDirector.SceneTag sTag)
    {
        UIMenuDirector.mInstance.ToScene(sTag);
        UIMenuDirector.mInstance.GenGamePlayEvent();
    }

    public void ModBtnPressed(UIMenuDirector.SceneModTag mtag)
    {
        UIMenuDirector.mInstance.ToSelectedModPic(mtag);
        UIMenuDirector.mInstance.GenGameModSelectEvent(mtag);
    }

    /// <summary>
    /// Calls the GameCenter plug-in directly to show the all-time leaderboard, with no panel change
    /// and no event.
    /// </summary>
    public void LeaderboardBtnPressed()
    {
        GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
    }

    public void PropBtnPressed(string spriteName)
    {
        UIMenuDirector.mInstance.GenPropEvent(spriteName);
    }

    public void FacebookBtnPressed()
    {
        UIMenuDirector.mInstance.GenFacebookEvent();
    }

    public void TwitterBtnPressed()
    {
        UIMenuDirector.mInstance.GenTwitterEvent();
    }

    public void FireBtnPressed()
    {
        UIMenuDirector.mInstance.GenFireEvent();
    }

    /// <summary>
    /// Only writes the PlayerPrefs flag and raises no event, unlike JumpBtnPressed; nothing in this
    /// class resets it to 0.
    /// </summary>
    public void AimBtnPressed()
    {
        PlayerPrefs.SetInt("OnAim", 1);
    }

     public void JumpBtnPressed()
    {
        // Sets the "OnJump" flag like aim, and raises the jump event that the round's input reads.
        PlayerPrefs.SetInt("OnJump", 1);
        UIMenuDirector.mInstance.GenJumpEvent();
    }

    public void RightTapPressed()
    {
        UIMenuDirector.mInstance.GenRightTapEvent();
    }

    /// <summary>
    /// SinglePlayerBtnPressed and CNRBtnPressed have the same body: a plain scene switch with no
    /// event raised.
    /// </summary>
    public void SinglePlayerBtnPressed(UIMenuDirector.SceneTag mtag)
    {
        UIMenuDirector.mInstance.ToScene(mtag);
    }

    public void CNRBtnPressed(UIMenuDirector.SceneTag mtag)
    {
        UIMenuDirector.mInstance.ToScene(mtag);
    }

    /// <summary>
    /// Upgrade prices by weapon and current level. Deagle costs 800 then 3000, M4 2000 then 10000,
    /// AK 4000 then 20000, Rifle 1000 then 5000.
    /// </summary>
    public void UpgradeBtnPressed(UserDataKit.Weapon_Type mtag)
    {
        // Each weapon branch reads the current level, then compares the coins with >= against that
        // level's price, so a balance equal to the price is enough. If affordable, SetWeaponType
        // stores mtag and the verify panel is popped. If short, the tips panel is popped and the
        // stored type is left as it was. Either way the upgrade event fires. Example: a Deagle at
        // level 2 with 2500 coins fails 2500 >= 3000 and gets the tips panel. Levels other than 1
        // and 2, and weapon types not listed, do nothing at all.
        if (mtag == UserDataKit.Weapon_Type.Deagle)
        {
            if (UserDataKit.GetWeaponLevel(mtag) == 1)
            {
                if (UserDataKit.GetCoins() >= 800)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
            else if (UserDataKit.GetWeaponLevel(mtag) == 2)
            {
                if (UserDataKit.GetCoins() >= 3000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
        }
        else if (mtag == UserDataKit.Weapon_Type.M4)
        {
            if (UserDataKit.GetWeaponLevel(mtag) == 1)
            {
                if (UserDataKit.GetCoins() >= 2000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
            else if (UserDataKit.GetWeaponLevel(mtag) == 2)
            {
                if (UserDataKit.GetCoins() >= 10000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
        }
        else if (mtag == UserDataKit.Weapon_Type.AK)
        {
            if (UserDataKit.GetWeaponLevel(mtag) == 1)
            {
                if (UserDataKit.GetCoins() >= 4000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
            else if (UserDataKit.GetWeaponLevel(mtag) == 2)
            {
                if (UserDataKit.GetCoins() >= 20000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
        }
        else if (mtag == UserDataKit.Weapon_Type.Rifle)
        {
            if (UserDataKit.GetWeaponLevel(mtag) == 1)
            {
                if (UserDataKit.GetCoins() >= 1000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
            else if (UserDataKit.GetWeaponLevel(mtag) == 2)
            {
                if (UserDataKit.GetCoins() >= 5000)
                {
                    UIMenuDirector.mInstance.SetWeaponType(mtag);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
                } 
                else
                {
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
                }
                UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
            }
        }
    }

    public void CancelBtnPressed()
    {
        // Cancel and OK both close the verify panel; OK also buys the upgrade (GenVerifyOKEvent).
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.VerifyPanel);
        UIMenuDirector.mInstance.GenCancelEvent();
    }

    public void VerifyOKBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.VerifyPanel);
        UIMenuDirector.mInstance.GenVerifyOKEvent();
    }

    /// <summary>
    /// Closes the tips panel that UpgradeBtnPressed pops when the coins fall short.
    /// </summary>
    public void TipsOKBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.TipsPanel);
        UIMenuDirector.mInstance.GenTipsOKEvent();
    }

    public void StoreBtnPressed()
    {
        UIMenuDirector.mInstance.ToScene(UIMenuDirector.SceneTag.Store);
    }

    /// <summary>
    /// Pushes the weapons, tips and verify panels before popping the coins panel, so the upgrade
    /// screens give way to the coins panel.
    /// </summary>
    public void CoinsBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.WeaponsPanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.TipsPanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.VerifyPanel);
        UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.CoinsPanel);
    }

    /// <summary>
    /// Like AimBtnPressed it sets a PlayerPrefs flag, but it also raises an event right after.
    /// </summary>
    public void AddBulletBtnPressed()
    {
        PlayerPrefs.SetInt("AddBullet", 1);
        UIMenuDirector.mInstance.GenAddBulletEvent();
    }

    /// <summary>
    /// Pushes all three round-result panels, whichever one is up, and raises the same CR restart
    /// event as CRRestartBtnPressed; the two bodies are identical.
    /// </summary>
    public void QuitBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouLosePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouWinPanel);
        UIMenuDirector.mInstance.GenCRRestartEvent();
    }

    /// <summary>
    /// Does the same panel clean-up as QuitBtnPressed but raises the respawn event instead.
    /// </summary>
    public void RespawnBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouLosePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouWinPanel);
        UIMenuDirector.mInstance.GenRespawnEvent();
    }

    public void CRRestartBtnPressed()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouLosePanel);
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouWinPanel);
        UIMenuDirector.mInstance.GenCRRestartEvent();
    }

    /// <summary>
    /// Opens or closes the chat panel from UIMenuDirector.isChat: true pushes it and false pops it.
    /// This method does not change isChat itself.
    /// </summary>
    public void ChatBtnPressed()
    {
        if ( UIMenuDirector.mInstance.isChat) {
            UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.ChatPanel);
        }
        else
        {
            UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.ChatPanel);
        }
    }

    public void SendMsgBtnPressed()
    {
        // Sends what the chat input holds, as submitting it does.
        UIInputOnSubmit input = (UIInputOnSubmit)FindObjectOfType(typeof(UIInputOnSubmit));
        // SendMessage calls each OnSubmit method on the input's GameObject, passing the label's
        // current text as the only argument.
        input.SendMessage("OnSubmit", input.showLabel.text);
    }

    public void BottomUpBtnPressed()
    {
        UIMenuDirector.mInstance.BottomUpEvent();
    }

    public void BottomDownBtnPressed()
    {
        UIMenuDirector.mInstance.BottomDownEvent();
    }

    public void TopUpBtnPressed()
    {
        UIMenuDirector.mInstance.TopUpEvent();
    }

    public void TopDownBtnPressed()
    {
        UIMenuDirector.mInstance.TopDownEvent();
    }

    /// <summary>
    /// Raises the same TopDownEvent as TopDownBtnPressed.
    /// </summary>
    public void PushChatTextBtnPressed()
    {
        UIMenuDirector.mInstance.TopDownEvent();
    }

    /// <summary>
    /// Pops the loading panel, sets the manager's new-round flag, then reloads the currently loaded
    /// level by its index. The flag is written on the existing manager before the reload starts.
    /// </summary>
    public void StrongHoldNewRoundBtnPressed() {
        
        UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.UIRootLoading);
        CNRMultiplayerManager.mInstance.isNewRoundLogic = true;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Pops the result panel, then hands every argument unchanged to ReadResult to fill it.
    /// </summary>
    public void PopResultPanelEvent(TeamType winTeam,PlayerInfo myPInfo, GrowthGameRatingTag myRating, List<GrowthGameRatingTag> copRatingList, List<GrowthGameRatingTag> robberRatingList,List<PlayerInfo> copRankInfoList,List<PlayerInfo> robberRankInfoList)
    {
        UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.ResultPanel);
        UIMenuDirector.mInstance.ReadResult(winTeam,myPInfo, myRating, copRatingList, robberRatingList, copRankInfoList, robberRankInfoList);
    }


    public void PushResultPanelEvent()
    {
        UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.ResultPanel);
    }

    public void EnableNewRoundBtn()
    {
        UIMenuDirector.mInstance.EnableNewRoundBtn();
    }

    /// <summary>
    /// Maps the round-outcome code to a panel: 0 pops YouWinPanel, 1 YouLosePanel and 2
    /// YouDiePanel; any other value shows nothing. Quit, Respawn and CRRestart push all three back.
    /// </summary>
    public void CRGameOverEvent(int iTag)
    {
        if (iTag == 0)
        {
            UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.YouWinPanel);
        }
        else if (iTag == 1)
        {
            UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.YouLosePanel);
        }
        else if (iTag == 2)
        {
            UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.YouDiePanel);
        }
    }

    public void BuyBtnPressed(UIButtonEventKit.ButtonName Item)
    {
        // Marks the purchase as processing and hands the item to the store.
        UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Processing;
        // StoreEventLinstener later replaces this Processing status with Successful or Failed when
        // the billing events arrive.
        UIStoreDirector.mInstance.PurchaseItem(Item);
    }


}
