/*
 * Ends a round when a robber-type player walks into this trigger while the game is InGame: the
 * multiplayer manager records a robber win and a cop loss.
 */
using UnityEngine;

public class CREscape : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		
		Debug.Log("CRPlayer.mInstance.m_Playertype: " + CRPlayer.mInstance.m_Playertype);
			
		if ( other.gameObject.GetComponent<CRPlayer>() != null && other.gameObject.GetComponent<CRPlayer>().m_Playertype == CRPlayerType.PlayerRobber	&& CRGame.mInstance.m_Gamestate == CRGameState.InGame )
		{
			CRMultiplayerManager.mInstance.SetRobberWinOrLoseState(true);
			CRMultiplayerManager.mInstance.SetCopWinOrLoseState(false);
			
			// The local result code is 1 for a local cop and 0 for a local robber, which
			// CRGame.Update reads as lose and win.
			if(CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
				CRMultiplayerManager.mInstance.mWinOrLose = 1;
			else if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
				CRMultiplayerManager.mInstance.mWinOrLose = 0;
		}
	}
}
