/*
 * Picks the hand material's texture from the local player's role, cop or robber, once the door
 * state reads Close, and keeps the latest instance in a static field that is cleared on destroy.
 */
using UnityEngine;

public class CRExampleSkin : MonoBehaviour {

	public static CRExampleSkin mInstance;
	public bool characterChoose;

	public Texture cop;
	public Texture robber;
	public Material handmaterial;

	void Awake() {
		mInstance = this;
	}

	
	// Use this for initialization
	void Start () {
		characterChoose = false;
		handmaterial.mainTexture = robber;
	}
	
	void OnDestroy() {
		if (mInstance == this) {
			mInstance = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// This runs until a role is applied. A role other than cop or robber leaves the flag
		// false, so the check repeats next frame.
		if (characterChoose == false && CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Close) {
			Debug.Log("skin: CRPlayer.mInstance.m_Playertype: " + CRPlayer.mInstance.m_Playertype);
			if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop) {
					handmaterial.mainTexture = cop;
					Debug.Log("__________________cop clothes!");
					characterChoose = true;
			} else if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber) {
					handmaterial.mainTexture = robber;
					characterChoose = true;
				Debug.Log("__________________rober clothes!");
			}
		}
	}
}
