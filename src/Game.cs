using UnityEngine;

/// <summary>
/// Round state of the first-person scenes: which kind of round runs and the kills counted in it.
/// </summary>
public class Game : MonoBehaviour
{
	/// <summary>
	/// LocalOnline is every team round run through CNRMultiplayerManager; Single is the round that
	/// PlayerLogic's fall-through branches handle.
	/// </summary>
	public enum Mode
	{
		Single,
		LocalOnline,
		Team,
	}

	public static Game mInstance;

	public Mode gameMode;
	public int IKillEnemyNum;

	void Awake()
	{
		mInstance = this;
		UIMenuDirector.OnGameRestart += new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
	}

	void OnDisable()
	{
		UIMenuDirector.OnGameRestart -= new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
	}

	/// <summary>
	/// The single-player maps start afresh by loading the map again; a multiplayer round goes on.
	/// </summary>
	void OnGameRestart()
	{
		if (gameMode != Mode.LocalOnline)
			Application.LoadLevel(Application.loadedLevel);
	}

	void OnDestroy()
	{
		if (mInstance == this)
			mInstance = null;
	}
}
