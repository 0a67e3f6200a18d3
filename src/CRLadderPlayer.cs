using UnityEngine;

/// <summary>
/// The local player's hold on a ladder, read by CRJoyStickController.
/// </summary>
public class CRLadderPlayer : MonoBehaviour
{
	public bool latchedToLadder;
	public Vector3 climbDirection = Vector3.up;
}
