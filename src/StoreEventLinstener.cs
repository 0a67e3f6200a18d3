using UnityEngine;

/// <summary>
/// Holds the coin sound clips assigned in the inspector.
/// </summary>
public class StoreEventLinstener : MonoBehaviour {
	
	public AudioClip[] 	coinClips;
}
