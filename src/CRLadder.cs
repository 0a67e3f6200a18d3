using UnityEngine;

/// <summary>
/// A ladder socket on a wall. isVisible is synced through CRGameInfo.
/// </summary>
public class CRLadder : MonoBehaviour
{
	public CRLadderID m_LadderID;
	public bool isVisible;
}
