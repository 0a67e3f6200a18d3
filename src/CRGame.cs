/*
 * Drives the round state of the local game. On Awake it registers itself as the shared instance,
 * caches scene objects and positions, and subscribes to the UI director's static events, which
 * switch m_Gamestate or restart, respawn and chat. Each frame it polls the multiplayer manager's
 * entrance-door and result fields. It moves the entrance door or the local player once per latch
 * and, while InGame, turns a result code into the game-over event and a sound. OnDisable removes
 * the same handlers.
 */
using UnityEngine;

public class CRGame : MonoBehaviour {

    public static CRGame mInstance = null;

    public CRGameState m_Gamestate;

    public GameObject[]		goDoors;
	public GameObject		goEntranceDoor;
	
	private Vector3			entranceDoorPosition;
	
		
	/// <summary>
	/// Latches so that each door-state reaction in Update runs once: bDisplayEdoor for moving the
	/// door on Open, bColliderDoor for placing the player on Close.
	/// </summary>
	private bool			bDisplayEdoor;
	private bool			bColliderDoor;
	private Vector3			m_InitCopPosition;
	
	// player end game sound
	public AudioClip		m_WinAudio;
	public AudioClip		m_LoseAudio;
	
	// Use this for initialization
	void Init () {
        // Runs from Awake, so the shared instance and the InGame state are set before Start or
        // Update of other scene objects read them.
        mInstance = this;
        m_Gamestate = CRGameState.InGame;

		goDoors						= GameObject.FindGameObjectsWithTag("Door");
		goEntranceDoor				= GameObject.Find("startroom/Entrance");
		
		entranceDoorPosition		= GameObject.Find("SpawnPosition/EntrancePosition").transform.position;
		
		m_InitCopPosition		= GameObject.Find("SpawnPosition/PositionCop").transform.position;
		
		bDisplayEdoor				= false;
		bColliderDoor				= false;
		
		InitUIEvent();
	}
	
	void Awake()
	{
		Init();
	}
	
	void Start () {
	
	}
	
	void InitUIEvent ()
    {
        UIMenuDirector.OnGameOver += new UIMenuDirector.GameOverEventHandler(OnGameOver);
        UIMenuDirector.OnGamePaused += new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
        UIMenuDirector.OnGamePlay += new UIMenuDirector.GamePlayEventHandler(OnGamePlay);
        UIMenuDirector.OnGameRestart += new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
        UIMenuDirector.OnGameResume += new UIMenuDirector.GameResumeEventHandler(OnGameResume);
        UIMenuDirector.OnCRRestart += new UIMenuDirector.CRRestartEventHandler(OnCRRestart);
        UIMenuDirector.OnRespawn += new UIMenuDirector.RespawnEventHandler(OnRespawn);
        UIMenuDirector.OnSendMsg += new UIMenuDirector.SendMsgEventHandler(OnSendMsg);
    }

    void OnDisable ()
    {
        // A new delegate on the same instance and method compares equal to the one added, so these
        // lines remove the handlers added in InitUIEvent.
        UIMenuDirector.OnGameOver -= new UIMenuDirector.GameOverEventHandler(OnGameOver);
        UIMenuDirector.OnGamePaused -= new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
        UIMenuDirector.OnGamePlay -= new UIMenuDirector.GamePlayEventHandler(OnGamePlay);
        UIMenuDirector.OnGameRestart -= new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
        UIMenuDirector.OnGameResume -= new UIMenuDirector.GameResumeEventHandler(OnGameResume);
        UIMenuDirector.OnCRRestart -= new UIMenuDirector.CRRestartEventHandler(OnCRRestart);
        UIMenuDirector.OnRespawn -= new UIMenuDirector.RespawnEventHandler(OnRespawn);
        UIMenuDirector.OnSendMsg -= new UIMenuDirector.SendMsgEventHandler(OnSendMsg);
    }
	
	void OnGameOver()
	{
		m_Gamestate = CRGameState.GameOver;
	}

    void OnGamePaused()
    {
        m_Gamestate = CRGameState.GamePause;
    }

    void OnGamePlay()
    {
        m_Gamestate = CRGameState.InGame;
    }

    void OnGameRestart()
    {
        m_Gamestate = CRGameState.InGame;
    }

    void OnGameResume()
    {
        m_Gamestate = CRGameState.InGame;
    }

    void OnCRRestart()
    {
        CRMultiplayerManager.mInstance.isRestartNewRound = true;
        // Reloads the current scene by its build index after the new-round flag is set on the
        // manager.
        Application.LoadLevel(Application.loadedLevel);
    }

    void OnRespawn()
    {
       
        CRPlayer.mInstance.transform.position       = CRSpwan.mInstance.GetSpawnRobberPosition();
        CRPlayer.mInstance.setBlood(100);
        CRPlayer.mInstance.setLifeState(CRLifeState.Live);

        CRExampleSkin.mInstance.characterChoose     = false;

        Debug.Log("OnRespawn, lifestate: " + CRPlayer.mInstance.getLifeState());
    }

    void OnSendMsg(string sendmsg)
    {
        // Broadcasts the text prefixed with the local nickname, e.g. nickname p1 and text hi give
        // p1 : hi.
        CRMultiplayerManager.mInstance.BroadcastMessageOnline(CRMultiplayerManager.mInstance.GetMyNickName() + " : " + sendmsg);
    }
    
    void playWinAudio()
	{
		// Uses the AudioSource on this GameObject; the clip is swapped before Play, so the win and
		// lose sounds share one source.
		audio.clip						= m_WinAudio;
		audio.Play();
	}
	
	void playLoseAudio()
	{
		audio.clip						= m_LoseAudio;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {

        // update edoor state from mEDoorOpenOrClose
        if (!bDisplayEdoor && CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Open)
        {
            goEntranceDoor.transform.position = entranceDoorPosition;
            bDisplayEdoor = true;
        }

        // If the local player is neither cop nor robber, bColliderDoor stays false and the check
        // repeats next frame.
        if (!bColliderDoor && CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Close)
        {
            if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
            {
                Debug.Log("mEDoorOpenOrClose: 1, cop");
                CRMultiplayerManager.mInstance.myPlayerObj.transform.position    = m_InitCopPosition;
                bColliderDoor = true;
            }
            else
                if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    Debug.Log("mEDoorOpenOrClose: 1, robber");
                    CRMultiplayerManager.mInstance.myPlayerObj.transform.position    = CRSpwan.mInstance.GetSpawnRobberPosition();
                    bColliderDoor = true;
                }
        }

        // Only codes 0 and 1 end the round; any other value leaves the state InGame. Setting
        // GameOver stops the same result from firing the event and sound again in the next frame.
        if (m_Gamestate == CRGameState.InGame)
        {

            switch (CRMultiplayerManager.mInstance.mWinOrLose)
            {
                case 0:
                    Debug.Log("0: you win");
                    CRMultiplayerManager.mInstance.StopSynAction();
                    UIMenuDirectorExt.mInstance.CRGameOverEvent(0);
                    m_Gamestate = CRGameState.GameOver;
                    playWinAudio();
                    break;
                case 1:
                    Debug.Log("1: you lose");
                    CRMultiplayerManager.mInstance.StopSynAction();
                    UIMenuDirectorExt.mInstance.CRGameOverEvent(1);
                    m_Gamestate = CRGameState.GameOver;
                    playLoseAudio();
                    break;
            }
        }
	}
}
