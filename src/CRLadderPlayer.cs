using UnityEngine;

/// <summary>
/// The local player's hold on a ladder, read by CRJoyStickController: latched while the player is
/// inside a visible ladder's trigger, climbing along the ladder's up axis.
/// </summary>
public class CRLadderPlayer : MonoBehaviour
{
	public bool latchedToLadder;
	public Vector3 climbDirection = Vector3.up;

	private CRLadder m_Ladder;

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<CRLadder>() != null) {
			m_Ladder = other.GetComponent<CRLadder>();
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<CRLadder>() == m_Ladder) {
			m_Ladder = null;
		}
	}

	void Update()
	{
		latchedToLadder = m_Ladder != null && m_Ladder.isVisible;
		if (latchedToLadder) {
			climbDirection = m_Ladder.transform.up;
		}
	}
}
