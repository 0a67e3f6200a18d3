using UnityEngine;

public class CREntranceDoor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter (Collider other)
	{
		Debug.Log(" other.gameObject.tag: " + other.gameObject.tag);
		
		if ( other.gameObject.tag == "Player")
		{
			Debug.Log("enter collider inside");
			// Any collider tagged Player opens the door, and the open state is handed to the
			// multiplayer manager rather than kept here.
			CRMultiplayerManager.mInstance.SetEntranceDoorState(true);
			
		}
	}
	
}
