/*
 * Sets up stronghold mode on the client and keeps the two Stronghold components in step with the
 * multiplayer manager's mode state. Start does nothing unless the current mode is the stronghold
 * mode. In that mode it spawns the stronghold prefab, finds its two points by name and moves them
 * onto marker objects in the scene. Update then copies the manager's hold and use states, both
 * teams' resources and the stronghold count every frame.
 */
using UnityEngine;

public class StrongholdModeLogic : MonoBehaviour {

	public int strongholdNum = 1;
	public int copResource;
	public int robberResource;
	/// <summary>
	/// The prefab is instantiated in Start. It must contain objects named Stronghold_1 and
	/// Stronghold_2 carrying Stronghold components, or the lookups below fail.
	/// </summary>
	public GameObject strongholdList;
	private GameObject goStronghold1;
	private GameObject goStronghold2;
	private Stronghold Stronghold_1;
	private Stronghold Stronghold_2;
	/// <summary>
	/// Set only in Start, so Update stays idle in any other mode.
	/// </summary>
	private bool isStrongholdMode;
	// Use this for initialization
	void Start () {
		if(CNRMultiplayerManager.mInstance.myModeInfo.mCurMode == GrowthGameModeTag.tStronghold){
			isStrongholdMode = true;
			
			// GameObject.Find only sees objects that exist, so the spawn has to come before the
			// lookups that follow.
			Instantiate(strongholdList, new Vector3(0f, 0f, 0f) , Quaternion.identity);
			goStronghold1 = GameObject.Find("Stronghold_1");
			goStronghold2 = GameObject.Find("Stronghold_2");
			// The scene has to provide objects named stronghold1Position and stronghold2Position
			// as placement markers.
			goStronghold1.transform.position = GameObject.Find("stronghold1Position").transform.position;
			goStronghold2.transform.position = GameObject.Find("stronghold2Position").transform.position;
			goStronghold1.transform.rotation = GameObject.Find("stronghold1Position").transform.rotation;
			goStronghold2.transform.rotation = GameObject.Find("stronghold2Position").transform.rotation;
			Stronghold_1 = GameObject.Find("Stronghold_1").GetComponent<Stronghold>();
			Stronghold_2 = GameObject.Find("Stronghold_2").GetComponent<Stronghold>();

		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isStrongholdMode){
			if(Stronghold_1 != null) {
				// Both points receive both pairs of states, and each Stronghold reads only the
				// pair that matches its Id.
				Stronghold_1.holdState1 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_1;
				Stronghold_1.holdState2 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_2;
				Stronghold_1.useState1 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.useState_1;
				Stronghold_1.useState2 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.useState_2;
			}
			
			if(Stronghold_2 != null){
				Stronghold_2.holdState1 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_1;
				Stronghold_2.holdState2 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.holdState_2;
				Stronghold_2.useState1 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.useState_1;
				Stronghold_2.useState2 = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.useState_2;
			}
			// copResource, robberResource and strongholdNum are public copies for other code to
			// read; this class only overwrites them from the manager.
			copResource = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.copResource;
			robberResource = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.robberResource;
			
			
			strongholdNum = CNRMultiplayerManager.mInstance.myModeInfo.mStrongholdInfo.StrongholdNum;
		}
	}
}
