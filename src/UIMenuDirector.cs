/*
 * Drives the in-game menu layer of a Unity scene built from NGUI widgets. It finds panels and
 * buttons by name once in Awake, shows or hides them through PopPanel and PushPanel, and turns
 * button presses into static events that other components subscribe to. Scene changes go through
 * ToScene and ToSelectedModPic, which map a SceneTag to a level name and, for some modes, show a
 * loading panel for half a second first. A weapon upgrade takes three calls in order:
 * SetWeaponType picks the weapon, PopPanel(VerifyPanel) prices it into wCost, and GenVerifyOKEvent
 * raises the level and spends the coins. Each frame, Update compares the coin balance with the
 * previous frame to flash a spending tip, watches a PlayerPrefs flag for a lack-of-coins tip, and
 * toggles the lost-connection panel from the multiplayer manager's state.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Other code reaches the live menu through the static mInstance, which Awake sets and OnDestroy
/// sets back to null. If two instances exist, the one that woke last is published, and destroying
/// either one clears the field.
/// </summary>
public class UIMenuDirector : MonoBehaviour
{
	private GameObject pausePanel;
	private GameObject gameOverPanel;
	private GameObject toolBarPanel;
	private GameObject ctrlPanel;
	private GameObject backSprite;
	private GameObject goBackground1;
	private GameObject goBackground2;
	public bool isShowChatText=true;
	
	private GameObject verifyPanel;
	private GameObject tipsPanel;
	private GameObject coinsPanel;
	private GameObject weaponsPanel;
	private GameObject addBulletTipsPanel;
	private GameObject addBulletTipsLabel;
	private GameObject coinTipsPanel;
	private GameObject lostConnectionPanel;
	private GameObject chatTextPanel;
	private GameObject chatText;
	/// <summary>
	/// True while chatText sits 0.7 units above its rest position. UpChatTextPosition and
	/// ResetChatTextPosition check it so that each shift happens only once in a row.
	/// </summary>
	private bool isChatTextUp;
	private GameObject youwinPanel;
	private GameObject youlosePanel;
	private GameObject youdiePanel;
	private GameObject lobbyPanel;
	private GameObject leftPanel;
	private GameObject rightPanel;
	private GameObject topPanel;
	private GameObject chatBar;
	private GameObject bottomUpBtn;
	private GameObject topDownBtn;
	
	private GameObject verifyLabel;
	private GameObject chatPanel;
	
	private GameObject switchBtn;
	private GameObject pushChatTextBtn;
	/// <summary>
	/// Coin balance seen on the previous frame. Update subtracts curCoins from it to detect coins
	/// spent since then.
	/// </summary>
	private int preCoins;
	private int curCoins;
	
	/// <summary>
	/// Weapon chosen by SetWeaponType. PopPanel(VerifyPanel) reads it to price the upgrade, and
	/// GenVerifyOKEvent upgrades it.
	/// </summary>
	private UserDataKit.Weapon_Type wTag;
	/// <summary>
	/// Price last shown on the verify panel. GenVerifyOKEvent charges this amount when the player
	/// confirms.
	/// </summary>
	private int wCost;
	
	/// <summary>
	/// Awake does not look these two up, so they stay null unless set on the component or by other
	/// code. StartSingleScene shows mUIRootLoading and hides the children of lUIRootLoading before
	/// a level load.
	/// </summary>
	public GameObject mUIRootLoading;
	
	public GameObject lUIRootLoading;
	
	/// <summary>
	/// True while the chat panel is shown. PopPanel(ChatPanel) sets it, and PushPanel(ChatPanel)
	/// and Start clear it.
	/// </summary>
	public bool isChat=false;
	
	public bool isSwitched=false;
	
	/// <summary>
	/// Selects the panel that PopPanel and PushPanel act on. Tags with no case there, such as
	/// TopPanel, ChatBar, LeftPanel and RightPanel, fall to the default case and change nothing.
	/// </summary>
	public enum PanelTag
	{
		Nil = 0,
		PausePanel,
		GameOverPanel,
		ToolBarPanel,
		CtrlPanel,
		
		VerifyPanel,
		TipsPanel,
		CoinsPanel,
		WeaponsPanel,
		AddBulletTipsPanel,
		
		UIRootLoading,
		LUIRootLoading,
		CoinTipsPanel,
		YouWinPanel,
		YouLosePanel,
		
		YouDiePanel,
		LobbyPanel,
		ChatPanel,
		LeftPanel,
		RightPanel,
		
		TopPanel,
		ChatBar,
		LostConnection,
		ChatTextPanel,
		ResultPanel
	}
	
	private GameObject resultPanel;
	private GameObject newRoundBtn;
	
	public GameObject resultInfoList;
	

	public enum MenuSubSceneTag
	{
		Nil = 0,
		MenuSubSceneTag_2,
	}
	
	/// <summary>
	/// GetSceneNameByTag maps these tags to level names. Nil has no level.
	/// </summary>
	public enum SceneTag
	{
		Nil = 0,
		MainMenu,
		FreeRun,
		FreeRun2,
		MultiplayerLocal,
		SinglePlayer,
		CNR,
		Store,
	}
	
	public enum SceneModTag
	{
		Nil = 0,
		SceneModTag_1,
		SceneModTag_2,
		SceneModTag_3,
		SceneModTag_4,
		SceneModTag_5,
		SceneModTag_6,
	}
	
	/// <summary>
	/// Scene last chosen. Awake starts it at SinglePlayer, and StartSingleScene loads the level it
	/// names when its wait ends.
	/// </summary>
	public SceneTag curSceneTag;
	
	public delegate void GamePauseEventHandler();
	public delegate void GameRestartEventHandler();
	public delegate void GameMenuEventHandler();
	public delegate void GameOverEventHandler();
	public delegate void GameResumeEventHandler();
	public delegate void GamePlayEventHandler();
	public delegate void GameModSelectEventHandler(SceneModTag sTag);
	public delegate void PropEventHandler(String str);
	public delegate void FacebookEventHandler();
	public delegate void TwitterEventHandler();
	public delegate void FireEventHandler();
	public delegate void AimEventHandler();
	public delegate void JumpEventHandler();
	public delegate void RightTapEventHandler();
	public delegate void UpgradeEventHandler(UserDataKit.Weapon_Type mtag);
	public delegate void CancelBtnEventHandler();
	public delegate void VerifyOKEventHandler();
	public delegate void TipsOKEventHandler();
	public delegate void AddBulletEventHandler();
	public delegate void RespawnEventHandler();
	public delegate void CRRestartEventHandler();
	public delegate void SendMsgEventHandler(String str);
	
	/// <summary>
	/// These events are static, so handlers belong to the class rather than to one menu object and
	/// stay subscribed until removed. Each Gen method checks for null, so raising an event with no
	/// subscribers does nothing.
	/// </summary>
	public static event GamePauseEventHandler OnGamePaused;
	public static event GameRestartEventHandler OnGameRestart;
	public static event GameMenuEventHandler OnGameMenu;
	public static event GameOverEventHandler OnGameOver;
	public static event GameResumeEventHandler OnGameResume;
	public static event GamePlayEventHandler OnGamePlay;
	public static event GameModSelectEventHandler OnModSelect;
	public static event PropEventHandler OnProp;
	public static event FacebookEventHandler OnFacebook;
	public static event TwitterEventHandler OnTwitter;
	public static event FireEventHandler OnFire;
	public static event AimEventHandler OnAim;
	public static event JumpEventHandler OnJump;
	public static event RightTapEventHandler OnRightTap;
	public static event UpgradeEventHandler OnUpgrade;
	public static event CancelBtnEventHandler OnCancel;
	public static event VerifyOKEventHandler OnVerifyOK;
	public static event TipsOKEventHandler OnTipsOK;
	public static event AddBulletEventHandler OnAddBullet;
	public static event RespawnEventHandler OnRespawn;
	public static event CRRestartEventHandler OnCRRestart;
	public static event SendMsgEventHandler OnSendMsg;
	
	/// <summary>
	/// Fades the pause panel to full alpha over 0.5 s before notifying listeners. The tween changes
	/// only alpha, not which of the panel's children are active.
	/// </summary>
	public void GenGamePauseEvent()
	{
		if(pausePanel!=null)
		{
			TweenAlpha.Begin(pausePanel,0.5f,1.0f);
		}
		if (OnGamePaused != null)
		{
        	OnGamePaused();
    	}			
	}
	
	public void GenGameResartEvent()
	{
		if (OnGameRestart != null)
		{
        	OnGameRestart();
    	}		
	}
	
	public void GenGameMenuEvent()
	{
		if (OnGameMenu != null)
		{
        	OnGameMenu();
    	}		
	}
	
	public void GenGameOverEvent()
	{
		if (OnGameOver != null)
		{
        	OnGameOver();
    	}		
	}
	
	/// <summary>
	/// Mirror of GenGamePauseEvent: fades the pause panel back to alpha 0 over 0.5 s, then notifies
	/// OnGameResume listeners.
	/// </summary>
	public void GenGameResumeEvent()
	{
		if(pausePanel!=null)
		{
			TweenAlpha.Begin(pausePanel,0.5f,0.0f);
		}		
		if (OnGameResume != null)
		{
        	OnGameResume();
    	}		
	}
	
	public void GenGamePlayEvent()
	{
		if (OnGamePlay != null)
		{
        	OnGamePlay();
    	}		
	}
	
	public void GenGameModSelectEvent(SceneModTag sTag)
	{		
		if (OnModSelect != null)
		{
        	OnModSelect(sTag);
    	}		
	}
	
	public void GenPropEvent(String str)
	{
		if (OnProp != null)
		{
        	OnProp(str);
    	}		
	}
	
	public void GenFacebookEvent()
	{		
		if (OnFacebook != null)
		{
        	OnFacebook();
    	}		
	}
	
	public void GenTwitterEvent()
	{
		if (OnTwitter != null)
		{
        	OnTwitter();
    	}		
	}
	
	public void GenFireEvent()
	{
		if (OnFire != null)
		{
        	OnFire();
    	}		
	}
	
	public void GenAimEvent()
	{
		if (OnAim != null)
		{
        	OnAim();
    	}		
	}
	
	public void GenJumpEvent()
	{
		if (OnJump != null)
		{
        	OnJump();
    	}		
	}
	
	public void GenRightTapEvent()
	{		
		if (OnRightTap != null)
		{
        	OnRightTap();
    	}		
	}
	
	public void GenUpgradeEvent(UserDataKit.Weapon_Type mtag)
	{
		if (OnUpgrade != null)
		{
        	OnUpgrade(mtag);
    	}		
	}
	
	/// <summary>
	/// Raises a weapon one level, capped at 3: level 1 becomes 2, level 2 becomes 3, and any other
	/// level is left unchanged. The level is read from and written back to UserDataKit each time.
	/// </summary>
	public void UpgradeEvent(UserDataKit.Weapon_Type mtag)
	{
		if(UserDataKit.GetWeaponLevel(mtag)==1)
		{
			UserDataKit.SetWeaponLevel(mtag,2);
		}
		else if(UserDataKit.GetWeaponLevel(mtag)==2)
		{
			UserDataKit.SetWeaponLevel(mtag,3);
		}
	}
	
	public void GenCancelEvent()
	{
		if (OnCancel != null)
		{
        	OnCancel();
    	}		
	}
	
	/// <summary>
	/// Confirming the verify panel buys the upgrade it asked for: the weapon goes up a level and
	/// the price shown is spent.
	/// </summary>
	public void GenVerifyOKEvent()
	{		
		// The level is raised first, then wCost is taken as a negative amount, for example
		// AddCoins(-800) for a Deagle at level 1. wCost is whatever the last PopPanel(VerifyPanel)
		// priced.
		UpgradeEvent(wTag);
		GrowthManagerKit.AddCoins(-wCost);
		if (OnVerifyOK != null)
		{
        	OnVerifyOK();
    	}		
	}
	
	public void GenTipsOKEvent()
	{
		
		if (OnTipsOK != null)
		{
        	OnTipsOK();
    	}		
	}

	public void GenAddBulletEvent()
	{
		if (OnAddBullet != null)
		{
        	OnAddBullet();
    	}		
	}
	
	public void GenRespawnEvent()
	{
		Debug.Log("GenRespawnEvent");
		if (OnRespawn != null)
		{
			Debug.Log("GenRespawnEvent  aaa");
        	OnRespawn();
    	}		
	}
	
	public void GenCRRestartEvent()
	{
		if (OnCRRestart != null)
		{
        	OnCRRestart();
    	}		
	}
	
	/// <summary>
	/// Sending fades chatTextPanel in, marks the chat text as shown and sets the toggle button's
	/// sprites to PopChatText, even when the text is empty. Only a non-empty string reaches
	/// OnSendMsg listeners.
	/// </summary>
	public void GenSendMsgEvent(string str)
	{
		PushChatTextEvent(false);
		isShowChatText=true;
		pushChatTextBtn.GetComponent<UIImageButton>().normalSprite="PopChatText";
		pushChatTextBtn.GetComponentInChildren<UISprite>().spriteName="PopChatText";
		if (OnSendMsg != null && str!= string.Empty)
		{
        	OnSendMsg(str);
    	}		
	}
	
	public void UpChatTextPosition()
	{
		// Moves the chat text up by 0.7 world units once while the chat input is selected
		// (UIInputOnSubmit.OnSelect); ResetChatTextPosition, on submit, moves it back once.
		if(isChatTextUp) return;
		isChatTextUp=true;
		chatText.transform.position=new Vector3(chatText.transform.position.x,chatText.transform.position.y+0.7f,chatText.transform.position.z);
	}
	
	public void ResetChatTextPosition()
	{
		if(!isChatTextUp) return;
		isChatTextUp=false;
		chatText.transform.position=new Vector3(chatText.transform.position.x,chatText.transform.position.y-0.7f,chatText.transform.position.z);
	}
	
	/// <summary>
	/// Slides the chat bar to its origin over 0.2 s with ease-out and hides the button that opened
	/// it. BottomDownEvent reverses both steps.
	/// </summary>
	public void BottomUpEvent()
	{
		TweenPosition.Begin(chatBar,0.2f,new Vector3(0f,0f,0f)).method=UITweener.Method.EaseOut;
		if(bottomUpBtn!=null)
		{
			bottomUpBtn.SetActive(false);
		}
	}
	
	public void BottomDownEvent()
	{
		// Moves the bar 240 units down. The up button comes back after 0.2 s, the same length as
		// the tween.
		TweenPosition.Begin(chatBar,0.2f,new Vector3(0f,-240f,0f)).method=UITweener.Method.EaseOut;
		StartCoroutine(PoPBottomUpBtn(0.2f));
	}

	/// <summary>
	/// Slides the top panel up 200 units and the left and right panels 400 units out to their
	/// sides, all over 0.4 s. The button that brings them back appears after 0.3 s, shortly before
	/// the tweens end.
	/// </summary>
	public void TopUpEvent()
	{
		TweenPosition.Begin(topPanel,0.4f,new Vector3(0f,200f,0f)).method=UITweener.Method.EaseOut;
		TweenPosition.Begin(leftPanel,0.4f,new Vector3(-400f,0f,0f)).method=UITweener.Method.EaseOut;
		TweenPosition.Begin(rightPanel,0.4f,new Vector3(400f,0f,0f)).method=UITweener.Method.EaseOut;
		StartCoroutine(PoPTopDownBtn(0.3f));
	}
	
	/// <summary>
	/// Returns all three panels to the origin over 0.4 s and hides the top-down button at once,
	/// without waiting for the tween.
	/// </summary>
	public void TopDownEvent()
	{
		TweenPosition.Begin(topPanel,0.4f,new Vector3(0f,0f,0f)).method=UITweener.Method.EaseOut;
		TweenPosition.Begin(leftPanel,0.4f,new Vector3(0f,0f,0f)).method=UITweener.Method.EaseOut;
		TweenPosition.Begin(rightPanel,0.4f,new Vector3(0f,0f,0f)).method=UITweener.Method.EaseOut;
		if(topDownBtn!=null)
		{
			topDownBtn.SetActive(false);
		}
	}

	/// <summary>
	/// hide true fades chatTextPanel to transparent, and false fades it to opaque, each in 0.05 s.
	/// Only alpha changes; the object's active state is left alone.
	/// </summary>
	public void PushChatTextEvent(bool hide)
	{
		if(hide)
		{
			TweenAlpha.Begin(chatTextPanel,0.05f,0f);	
		}
		else
		{
			TweenAlpha.Begin(chatTextPanel,0.05f,1.0f);
		}
	}
	
	/// <summary>
	/// Turns a SceneTag into the level name passed to Application.LoadLevel. For example, CNR gives
	/// CRScene1, MultiplayerLocal gives MultiplayerSelect, and Nil or any unlisted value gives
	/// null.
	/// </summary>
	private String GetSceneNameByTag(SceneTag sTag)
	{
		switch (sTag)
        {
            case SceneTag.Nil:
                return null;
            case SceneTag.MainMenu:
                return "MainMenu";
            case SceneTag.FreeRun:
                return "FreeRun";			
			case SceneTag.FreeRun2:
                return "FreeRun2";
			case SceneTag.MultiplayerLocal:
                return "MultiplayerSelect";
			case SceneTag.SinglePlayer:
                return "SingleplayerSelect";
			case SceneTag.CNR:
                return "CRScene1";
			case SceneTag.Store:
                return "StoreScene";
            default:
                return null;
        }
	}
	
	/// <summary>
	/// FreeRun and FreeRun2 first raise OnModSelect with mode 1 or 2, then load their level at
	/// once. CNR takes the delayed loading-screen path through StartSingleScene and returns early.
	/// Every other tag loads its level directly and is recorded only after the load call.
	/// </summary>
	public void ToScene(SceneTag sTag)
	{		
		switch (sTag)
        {
            case SceneTag.Nil:	
                break;
            case SceneTag.MainMenu:				
                break;
            case SceneTag.FreeRun:				
                GenGameModSelectEvent(SceneModTag.SceneModTag_1);
                break;			
			case SceneTag.FreeRun2:
				GenGameModSelectEvent(SceneModTag.SceneModTag_2);
                break;
			case SceneTag.MultiplayerLocal:
                break;
			case SceneTag.SinglePlayer:
                break;
			case SceneTag.CNR:
				// Must be set before the coroutine starts, because StartSingleScene reads
				// curSceneTag when its wait ends.
				curSceneTag=sTag;
				StartCoroutine(StartSingleScene());
			    return;
            default:
                break;
        }
		Application.LoadLevel(GetSceneNameByTag(sTag));
		curSceneTag=sTag;
	}
	
	/// <summary>
	/// Modes 1 and 2 record the scene and start the delayed load. Modes 4, 5 and 6 only record the
	/// scene tag without loading anything, and any other mode changes nothing.
	/// </summary>
	public void ToSelectedModPic(SceneModTag sTag)
	{		
		switch (sTag)
        {
            case SceneModTag.SceneModTag_1:
                curSceneTag=SceneTag.FreeRun;
				StartCoroutine(StartSingleScene());
                break;			
			case SceneModTag.SceneModTag_2:
				curSceneTag=SceneTag.FreeRun2;
				StartCoroutine(StartSingleScene());
                break;
			case SceneModTag.SceneModTag_4:
                curSceneTag=SceneTag.MultiplayerLocal;
								
                break;
			case SceneModTag.SceneModTag_5:
                curSceneTag=SceneTag.SinglePlayer;
                break;
			case SceneModTag.SceneModTag_6:
				curSceneTag=SceneTag.CNR;
                break;
            default:
                break;
        }
	}
	
	/// <summary>
	/// Shows the loading screen, waits 0.5 s, then loads the level that curSceneTag names at that
	/// moment. A change to curSceneTag during the wait therefore changes which level loads.
	/// </summary>
	private System.Collections.IEnumerator StartSingleScene()
	{
		PushPanel(UIMenuDirector.PanelTag.LUIRootLoading);
		PopPanel(UIMenuDirector.PanelTag.UIRootLoading);
		
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel(GetSceneNameByTag(curSceneTag));
	}
	
	public void ToSubScene(MenuSubSceneTag mssTag)
	{		
		switch (mssTag)
        {
            case MenuSubSceneTag.MenuSubSceneTag_2:
                break;
            case MenuSubSceneTag.Nil:
                break;
            default:
                break;
        }
	}
	
	/// <summary>
	/// Shows a panel by activating it and every descendant. A panel that Awake could not find stays
	/// null and is skipped. Some cases do more than show: ChatPanel sets isChat, VerifyPanel prices
	/// an upgrade, and ResultPanel asks for an interstitial ad and disables the new-round button
	/// first.
	/// </summary>
	public void PopPanel(PanelTag pTag)
	{
		switch(pTag)
		{
			case PanelTag.PausePanel:
                if (pausePanel != null)
                {
                    pausePanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.GameOverPanel:
                if (gameOverPanel != null)
                {
                    gameOverPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.ToolBarPanel:
                if (toolBarPanel != null)
                {
                    toolBarPanel.SetActiveRecursively(true);	                    
                }
				break;
			case PanelTag.CtrlPanel:
                if (ctrlPanel != null)
                {
                    ctrlPanel.SetActiveRecursively(true);	                    
                }
				break;
			// The upgrade price text depends on the weapon chosen through SetWeaponType and its
			// current level. Levels other than 1 and 2, or other weapon types, leave the label
			// text unchanged.
			case PanelTag.VerifyPanel:
				if(verifyPanel!=null)
				{
					Debug.Log("verifyPanel != null");
					verifyPanel.SetActiveRecursively(true);
					
					// Cost to go from level 1 to 2 and from 2 to 3: Deagle 800/3000, Rifle
					// 1000/5000, M4 2000/10000, AK 4000/20000. wCost keeps the price asked,
					// which GenVerifyOKEvent charges.
					if(wTag==UserDataKit.Weapon_Type.Deagle)
					{
						if(UserDataKit.GetWeaponLevel(wTag)==1)
						{
							wCost=800;
							verifyLabel.GetComponent<UILabel>().text="Cost 800 coins to upgrade?";
						}
						else if(UserDataKit.GetWeaponLevel(wTag)==2)
						{
							wCost=3000;
							verifyLabel.GetComponent<UILabel>().text="Cost 3000 coins to upgrade?";
						}
					}
					else if(wTag==UserDataKit.Weapon_Type.M4)
					{
						if(UserDataKit.GetWeaponLevel(wTag)==1)
						{
							wCost=2000;
							verifyLabel.GetComponent<UILabel>().text="Cost 2000 coins to upgrade?";
						}
						else if(UserDataKit.GetWeaponLevel(wTag)==2)
						{
							wCost=10000;
							verifyLabel.GetComponent<UILabel>().text="Cost 10000 coins to upgrade?";
						}
					}
					else if(wTag==UserDataKit.Weapon_Type.AK)
					{
						if(UserDataKit.GetWeaponLevel(wTag)==1)
						{
							wCost=4000;
							verifyLabel.GetComponent<UILabel>().text="Cost 4000 coins to upgrade?";
						}
						else if(UserDataKit.GetWeaponLevel(wTag)==2)
						{
							wCost=20000;
							verifyLabel.GetComponent<UILabel>().text="Cost 20000 coins to upgrade?";
						}
					}
					else if(wTag==UserDataKit.Weapon_Type.Rifle)
					{
						if(UserDataKit.GetWeaponLevel(wTag)==1)
						{
							wCost=1000;
							verifyLabel.GetComponent<UILabel>().text="Cost 1000 coins to upgrade?";
						}
						else if(UserDataKit.GetWeaponLevel(wTag)==2)
						{
							wCost=5000;
							verifyLabel.GetComponent<UILabel>().text="Cost 5000 coins to upgrade?";
						}
					}					
				}
				break;
			case PanelTag.TipsPanel:
				if(tipsPanel!=null)
				{
					Debug.Log("tipsPanel != null");
					tipsPanel.SetActiveRecursively(true);
				}
				break;
			case PanelTag.CoinsPanel:
                if (coinsPanel != null)
                {
                    coinsPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.WeaponsPanel:
                if (weaponsPanel != null)
                {
                    weaponsPanel.SetActiveRecursively(true);
                }
				break;			
			case PanelTag.AddBulletTipsPanel:
                if (addBulletTipsPanel != null)
                {
                    addBulletTipsPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.UIRootLoading:
                if (mUIRootLoading != null)
                {
                    mUIRootLoading.SetActiveRecursively(true);
                }
				break;
			case PanelTag.CoinTipsPanel:
                if (coinsPanel != null)
                {
                    coinsPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.YouWinPanel:
                if (youwinPanel != null)
                {
                    youwinPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.YouLosePanel:
                if (youlosePanel != null)
                {
                    youlosePanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.YouDiePanel:
                if (youdiePanel != null)
                {
                    youdiePanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.LobbyPanel:
                if (lobbyPanel != null)
                {
                    lobbyPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.ChatPanel:
                if (chatPanel != null)
                {
					isChat=true;
                    chatPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.LostConnection:
                if (lostConnectionPanel != null)
                {
                    lostConnectionPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.ChatTextPanel:
                if (chatTextPanel != null)
                {
                    chatTextPanel.SetActiveRecursively(true);
                }
				break;
			case PanelTag.ResultPanel:
				if (resultPanel != null)
                {
					// Any exception from the ad call is caught and dropped, so a failing or absent
					// ad service never stops the result panel from appearing.
					try{
                    	ADSDirector.mInstance.ShowCBInterstitial();
					}catch(Exception){
					}
					
                    // The new-round button stays disabled until EnableNewRoundBtn is called.
                    DisableBtn(newRoundBtn);
					resultPanel.SetActiveRecursively(true);
                }
				break;
            default:
                break;
		}
	}
	
	/// <summary>
	/// Hides a panel by deactivating it with all descendants and then reactivating only its root,
	/// so the root stays active while its children are inactive. Awake and Start use the same two
	/// steps to set up hidden panels. Tags whose object was not found are ignored.
	/// </summary>
	public void PushPanel(PanelTag pTag)
	{
		switch(pTag)
		{
			case PanelTag.PausePanel:
                if (pausePanel != null)
                {
                    pausePanel.SetActiveRecursively(false);
                    pausePanel.SetActive(true);	
                }
				break;
			case PanelTag.GameOverPanel:
                if (gameOverPanel != null)
                {
                    gameOverPanel.SetActiveRecursively(false);
                    gameOverPanel.SetActive(true);	
                }
				break;
			case PanelTag.ToolBarPanel:
                if (toolBarPanel != null)
                {
                    toolBarPanel.SetActiveRecursively(false);
                    toolBarPanel.SetActive(true);	
                }
				break;
			case PanelTag.CtrlPanel:
                if (ctrlPanel != null)
                {
                    ctrlPanel.SetActiveRecursively(false);
                    ctrlPanel.SetActive(true);
                }
				break;
			case PanelTag.VerifyPanel:
                if (verifyPanel != null)
                {
                    verifyPanel.SetActiveRecursively(false);
                    verifyPanel.SetActive(true);	
                }
				break;
			case PanelTag.TipsPanel:
                if (tipsPanel != null)
                {
                    tipsPanel.SetActiveRecursively(false);
                    tipsPanel.SetActive(true);
                }
				break;
			case PanelTag.CoinsPanel:
                if (coinsPanel != null)
                {
                    coinsPanel.SetActiveRecursively(false);
                    coinsPanel.SetActive(true);	
                }
				break;
			case PanelTag.WeaponsPanel:
                if (weaponsPanel != null)
                {
                    weaponsPanel.SetActiveRecursively(false);
                    weaponsPanel.SetActive(true);
                }
				break;						
			case PanelTag.AddBulletTipsPanel:
                if (addBulletTipsPanel != null)
                {
                    addBulletTipsPanel.SetActiveRecursively(false);
                    addBulletTipsPanel.SetActive(true);
                }
				break;
			case PanelTag.UIRootLoading:
                if (mUIRootLoading != null)
                {
                    mUIRootLoading.SetActiveRecursively(false);
                    mUIRootLoading.SetActive(true);		                    
                }
				break;
			case PanelTag.LUIRootLoading:
                if (lUIRootLoading != null)
                {
                    lUIRootLoading.SetActiveRecursively(false);
                    lUIRootLoading.SetActive(true);	
                }
				break;
			case PanelTag.CoinTipsPanel:
                if (coinsPanel != null)
                {
                    coinsPanel.SetActiveRecursively(false);
                    coinsPanel.SetActive(true);		                    
                }
				break;
			case PanelTag.YouWinPanel:
                if (youwinPanel != null)
                {
                    youwinPanel.SetActiveRecursively(false);
                    youwinPanel.SetActive(true);		                   
                }
				break;
			case PanelTag.YouLosePanel:
                if (youlosePanel != null)
                {
                    youlosePanel.SetActiveRecursively(false);
                    youlosePanel.SetActive(true);	                    
                }
				break;
			case PanelTag.YouDiePanel:
                if (youdiePanel != null)
                {
                    youdiePanel.SetActiveRecursively(false);
                    youdiePanel.SetActive(true);	                    
                }
				break;
			case PanelTag.LobbyPanel:
                if (lobbyPanel != null)
                {
                    lobbyPanel.SetActiveRecursively(false);
                    lobbyPanel.SetActive(true);
                }
				break;
			case PanelTag.ChatPanel:
                if (chatPanel != null)
                {
					// Cleared together with hiding the chat panel, so isChat follows the panel
					// only while chatPanel exists.
					isChat=false;
                    chatPanel.SetActiveRecursively(false);
                    chatPanel.SetActive(true);	
                }
				break;
			case PanelTag.LostConnection:
                if (lostConnectionPanel != null)
                {
                    lostConnectionPanel.SetActiveRecursively(false);
                    lostConnectionPanel.SetActive(true);
                }
				break;
			case PanelTag.ChatTextPanel:
                if (chatTextPanel != null)
                {
                    chatTextPanel.SetActiveRecursively(false);
                    chatTextPanel.SetActive(true);
                }
				break;
			case PanelTag.ResultPanel:
				if (resultPanel != null)
                {
                    resultPanel.SetActiveRecursively(false);
                    resultPanel.SetActive(true);
                }
				break;
			
            default:
                break;
		}
	}
	
	/// <summary>
	/// Must be called before PopPanel(VerifyPanel), which prices the upgrade for the weapon stored
	/// here.
	/// </summary>
	public void SetWeaponType(UserDataKit.Weapon_Type mtag)
	{
		wTag=mtag;
	}
	
	/// <summary>
	/// Looks every widget up by its GameObject name, so an object renamed in the scene leaves its
	/// field null and the matching panel calls quietly do nothing. GameObject.Find returns only
	/// active objects, so these widgets must be active when the scene starts. Awake then puts the
	/// panels into their hidden state and hides the top-down and aim buttons.
	/// </summary>
	void Awake ()
	{	
		mInstance=this;	
		
		pausePanel = GameObject.Find("Panel(Pause)");
		gameOverPanel = GameObject.Find("Panel(GameOver)");
		toolBarPanel = GameObject.Find("Panel(ToolBar)");
		ctrlPanel = GameObject.Find("Panel(Control)");
		
		backSprite  = GameObject.Find("Sprite(Background)");	
		
		verifyPanel =GameObject.Find("Panel(Verify)");	
		tipsPanel =GameObject.Find("Panel(Tips)");	
		coinsPanel =GameObject.Find("Panel(Coins)");	
		weaponsPanel =GameObject.Find("Panel(Weapons)");	
		youwinPanel =GameObject.Find("Panel(YouWin)");
		youlosePanel =GameObject.Find("Panel(YouLose)");
		youdiePanel =GameObject.Find("Panel(YouDie)");
		lobbyPanel =GameObject.Find("Panel(Lobby)");
		chatPanel=GameObject.Find("Panel(Chat)");
		switchBtn=GameObject.Find("Image Button(AddBullet)");
		
		addBulletTipsPanel=GameObject.Find("Panel(AddBulletTips)");
		addBulletTipsLabel=GameObject.Find("Label(AddBulletTips)");
		coinTipsPanel=GameObject.Find("Panel(CoinTips)");
		
		verifyLabel=GameObject.Find("Label(Verify)");
		
		leftPanel=GameObject.Find("Panel(LeftMenu)");
		rightPanel=GameObject.Find("Panel(RightMenu)");
		topPanel=GameObject.Find("Panel(Top)");
		chatBar=GameObject.Find("Panel(ChatBar)");
		bottomUpBtn=GameObject.Find("Image Button(BottomUp)");
		topDownBtn=GameObject.Find("Image Button(TopDown)");
		
		lostConnectionPanel=GameObject.Find("Panel(LostConnection)");
		chatTextPanel=GameObject.Find("Panel(ChatText)");
		chatText=GameObject.Find("ChatText");
		pushChatTextBtn=GameObject.Find("Image Button(PushChatText)");
		
		resultPanel = GameObject.Find("Panel(Result)");		
		newRoundBtn = GameObject.Find("Image Button(NewRound)");		
		AimBtn=GameObject.Find("Image Button(Aim)");
		
		if(pausePanel!=null)
		{
			// The pause panel starts transparent, so the fade to alpha 1 in GenGamePauseEvent
			// starts from nothing.
			TweenAlpha.Begin(pausePanel,0.05f,0.0f);
			pausePanel.SetActiveRecursively(false);
			pausePanel.SetActive(true);
		}
		if(gameOverPanel!=null)
		{
			gameOverPanel.SetActiveRecursively(false);
			gameOverPanel.SetActive(true);
		}
		
		
		if(chatPanel!=null)
		{
			chatPanel.SetActiveRecursively(false);
			chatPanel.SetActive(true);
		}
		if(verifyPanel!=null)
		{
			verifyPanel.SetActiveRecursively(false);
			verifyPanel.SetActive(true);
		}
		if(tipsPanel!=null)
		{
			tipsPanel.SetActiveRecursively(false);
			tipsPanel.SetActive(true);
		}
		if(coinsPanel!=null)
		{
			coinsPanel.SetActiveRecursively(false);
			coinsPanel.SetActive(true);
		}
		
		if(addBulletTipsPanel!=null)
		{
			addBulletTipsPanel.SetActiveRecursively(false);
			addBulletTipsPanel.SetActive(true);
		}
		
		if(mUIRootLoading!=null)
		{
			mUIRootLoading.SetActiveRecursively(false);
			mUIRootLoading.SetActive(true);
		}
		
		if(coinTipsPanel!=null)
		{
			coinTipsPanel.SetActiveRecursively(false);
			coinTipsPanel.SetActive(true);
		}
		if(youwinPanel!=null)
		{
			youwinPanel.SetActiveRecursively(false);
			youwinPanel.SetActive(true);
		}
		if(youlosePanel!=null)
		{
			youlosePanel.SetActiveRecursively(false);
			youlosePanel.SetActive(true);
		}
		if(youdiePanel!=null)
		{
			youdiePanel.SetActiveRecursively(false);
			youdiePanel.SetActive(true);
		}
		if(topDownBtn!=null)
		{
			// Hidden at start because the top panels begin in place. PoPTopDownBtn shows it after
			// TopUpEvent.
			topDownBtn.SetActive(false);
		}
		
		if(lostConnectionPanel!=null)
		{
			lostConnectionPanel.SetActiveRecursively(false);
			lostConnectionPanel.SetActive(true);
		}
		// The aim button stays hidden until EquipAWP shows it.
		if(AimBtn!=null){
			AimBtn.SetActive(false);
		}
		
		// Default scene choice until ToScene or ToSelectedModPic changes it.
		curSceneTag=SceneTag.SinglePlayer;
	}

	void OnDestroy()
	{
		mInstance = null;

	}
	
	/// <summary>
	/// Takes the current coin balance as Update's first comparison point and writes 0 to the
	/// FpsOnFire pref. It also hides the result panel's children and disables the new-round button.
	/// </summary>
	void Start () 
	{
		isChat=false;
		preCoins=UserDataKit.GetCoins();
		curCoins=preCoins;
		PlayerPrefs.SetInt("FpsOnFire",0);		
		if(resultPanel != null)
		{
			resultPanel.SetActiveRecursively(false);
			resultPanel.SetActive(true);
		}
		if(newRoundBtn != null)
		{
			
			DisableBtn(newRoundBtn);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Coins spent since the last frame: preCoins holds the previous frame's balance, so a drop
		// from 1200 to 1000 gives coinsSpent = 200 and shows " - 200". A rise gives a negative coinsSpent and
		// shows nothing.
		curCoins=UserDataKit.GetCoins();
		int coinsSpent=preCoins-curCoins;
		if(coinsSpent > 0 && addBulletTipsLabel!=null)
		{		
			PopPanel(UIMenuDirector.PanelTag.AddBulletTipsPanel);
			addBulletTipsLabel.GetComponent<UILabel>().text=" - "+coinsSpent;		       
			StartCoroutine(PushAddBulletTipsPanel(1.0f));
			preCoins=curCoins;
			if(switchBtn!=null)
			{
				switchBtn.SetActive(false);		
			}
		}
		
		// When another writer sets this pref to 1, it is cleared back to 0 here first, so the
		// "Lack" tip shows once each time the flag is raised.
		if (PlayerPrefs.GetInt("CionNotEnough",0) == 1)
		{
			PlayerPrefs.SetInt("CionNotEnough",0);
			PopPanel(UIMenuDirector.PanelTag.AddBulletTipsPanel);
			if(addBulletTipsLabel!=null)
				addBulletTipsLabel.GetComponent<UILabel>().text="  Lack";		       
			StartCoroutine(PushAddBulletTipsPanel(1.0f));
			if(switchBtn!=null)
			{
				switchBtn.SetActive(false);
			}
		}
		
		// Runs every frame while a multiplayer manager exists. While disconnected, the
		// lost-connection panel is shown and the pause panel's children are hidden. Once
		// connected, the lost-connection panel is hidden again.
		if(CNRMultiplayerManager.mInstance != null)
		{
			if(!CNRMultiplayerManager.mInstance.isPhotonConnected)
			{
				PopPanel(UIMenuDirector.PanelTag.LostConnection);
				PushPanel(UIMenuDirector.PanelTag.PausePanel);
			}
			else
			{
				PushPanel(UIMenuDirector.PanelTag.LostConnection);
			}
		}
		
		// Saved last so the next frame compares against this frame's balance. One purchase of 200
		// coins therefore produces a single " - 200" tip, not one per frame.
		preCoins=curCoins;
	}
	
	/// <summary>
	/// Hides the spending or lack tip after the given delay (1 s from Update) and brings back the
	/// switch button that Update hid. A second tip within that second starts another coroutine, and
	/// whichever finishes first hides the panel.
	/// </summary>
	System.Collections.IEnumerator PushAddBulletTipsPanel(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		PushPanel(UIMenuDirector.PanelTag.AddBulletTipsPanel);		 
		if(switchBtn!=null)
		{
			switchBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the panel for the CoinTipsPanel tag after the given delay.
	/// </summary>
	System.Collections.IEnumerator PushCoinTipsPanel(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		PushPanel(UIMenuDirector.PanelTag.CoinTipsPanel);
	}
	
	/// <summary>
	/// Shows the chat bar's up button after the delay, once BottomDownEvent's slide has finished.
	/// </summary>
	System.Collections.IEnumerator PoPBottomUpBtn(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		if(bottomUpBtn!=null)
		{
			bottomUpBtn.SetActive(true);
		}
	}
	
	System.Collections.IEnumerator PoPTopDownBtn(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		if(topDownBtn!=null)
		{
			topDownBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// The object needs a UIImageButton component. Setting isEnabled to false turns the button off,
	/// and EnableBtn sets it back to true.
	/// </summary>
	public void DisableBtn(GameObject btn)
	{
		btn.GetComponent<UIImageButton>().isEnabled=false;
	}
	
	public void EnableBtn(GameObject btn)
	{
		btn.GetComponent<UIImageButton>().isEnabled=true;
	}
	
	/// <summary>
	/// Lets the player start a new round again after Start or PopPanel(ResultPanel) disabled the
	/// button.
	/// </summary>
	public void EnableNewRoundBtn()
	{
		EnableBtn(newRoundBtn);
	}
	
	/// <summary>
	/// Passes the end-of-round data unchanged to the ResultInfoListDataReader on resultInfoList.
	/// Nothing happens if resultInfoList is not assigned.
	/// </summary>
	public void ReadResult(TeamType winTeam, PlayerInfo myPInfo, GrowthGameRatingTag myRating, 
		System.Collections.Generic.List<GrowthGameRatingTag> copRatingList, System.Collections.Generic.List<GrowthGameRatingTag> robberRatingList,
		System.Collections.Generic.List<PlayerInfo> copRankInfoList, System.Collections.Generic.List<PlayerInfo> robberRankInfoList)
	{
		if(resultInfoList != null)
		{
			ResultInfoListDataReader resultReader = resultInfoList.GetComponent<ResultInfoListDataReader>();
			resultReader.ShowStrongholdModeResult(winTeam, myPInfo, myRating, copRatingList, robberRatingList, copRankInfoList, robberRankInfoList);
		}
	}
	
	
	/// <summary>
	/// Shows the aim button that Awake hid. NoEquipAWP hides it again.
	/// </summary>
	void EquipAWP(){
		if(AimBtn!=null){
			AimBtn.SetActive(true);
		}
	}
	
	void NoEquipAWP(){
		if(AimBtn!=null){
			AimBtn.SetActive(false);
		}
	}
	
	public static UIMenuDirector mInstance;
	
	/// <summary>
	/// Found by name in Awake and hidden there. Only EquipAWP and NoEquipAWP change it afterwards.
	/// </summary>
	private GameObject AimBtn;
}
