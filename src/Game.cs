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
	}

	void OnDestroy()
	{
		if (mInstance == this)
			mInstance = null;
	}
}
