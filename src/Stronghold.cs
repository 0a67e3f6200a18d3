/*
 * Runs one capture point on the client. When the local player enters its trigger while the point
 * is held by the opposing team, a progress sprite fills over about three seconds, and then a
 * capture request is sent for this point's Id. The hold and use states are not worked out here:
 * StrongholdModeLogic writes both points' states into every instance each frame, and Id picks
 * which pair this instance reads. Each Update moves the capture forward and recolours the marker
 * and flag to show whether the local player's team holds the point. Death, a team change or
 * leaving the trigger cancels the capture.
 */
using UnityEngine;

public class Stronghold : MonoBehaviour {
	/// <summary>
	/// With any value other than 1 or 2, the triggers and the recolouring do nothing.
	/// </summary>
	public int Id;//1,2
	public StrongholdHoldState holdState1;
	public StrongholdUseState useState1;
	public StrongholdHoldState holdState2;
	public StrongholdUseState useState2;
	/// <summary>
	/// This cooldown counts frames, not seconds: it is set to 30 after a capture is sent and drops
	/// by one each Update. A new capture can start only once it is back at zero.
	/// </summary>
	private int timeLimit;
	private bool showSchedule1;
	private bool showSchedule2;
	/// <summary>
	/// Found by name in Start, so both Stronghold instances fill and reset the same sprite. Its
	/// fillAmount doubles as the capture progress from 0 to 1.
	/// </summary>
	private UISprite ScheduleSprite;
	public Material[] strongholdMaterials;
	private GameObject biaozhi;
	private GameObject qizi;
	private TeamType curType;
	// Use this for initialization
	void Start () {
		curType = CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam;
		ScheduleSprite = GameObject.Find("schedule").GetComponent<UISprite>();
		biaozhi = transform.Find("BZ/bz_1").gameObject;
		qizi = transform.Find("BZ/q/qizi").gameObject;
		// Applies colours once from whatever states are set at this point; Update reapplies them
		// every frame.
		ChangeStrongholdColor();
	}
	
	void OnDisable(){
		
	}
	
	void Update(){
		// Dying cancels any capture in progress and empties the bar.
		if(CNRMultiplayerManager.mInstance.myPlayerInfo.mStatus == PlayerStatus.dead){
			showSchedule1 = false;
			showSchedule2 = false;
			ScheduleSprite.fillAmount = 0;
		}

		// Switching teams makes the held-by-opponent check done on entry stale, so the capture is
		// cancelled.
		if(curType != CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam){
			curType = CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam;
			showSchedule1 = false;
			showSchedule2 = false;
			ScheduleSprite.fillAmount = 0;
		}

		if (showSchedule1){
			// At 0.33 per second the bar reaches 1 after about 3.03 seconds; for example, 60
			// frames of 0.0167 s add about 0.33.
			ScheduleSprite.fillAmount += Time.deltaTime * 0.33f;
			if (ScheduleSprite.fillAmount >= 1)
			{
				showSchedule1 = false;
				ScheduleSprite.fillAmount = 0;
				// This only sends the request. holdState1 changes when StrongholdModeLogic copies
				// the new state from the manager.
				CNRMultiplayerManager.mInstance.SendStrongholdGetMessage(1);
				timeLimit = 30;
			}		
		}
		if (showSchedule2){
			ScheduleSprite.fillAmount += Time.deltaTime * 0.33f;
			if (ScheduleSprite.fillAmount >= 1)
			{
				showSchedule2 = false;
				ScheduleSprite.fillAmount = 0;
				CNRMultiplayerManager.mInstance.SendStrongholdGetMessage(2);
				timeLimit = 30;
			}		
		}
		// This runs in the same frame a capture completes, so the cooldown is already 29 after
		// that frame.
		if (timeLimit > 0)
			timeLimit--;
		ChangeStrongholdColor();
	}
	
	void OnTriggerEnter(Collider other){
		if (Id == 1){
			// A capture starts only when the cooldown is over and the point is held by the team
			// opposing the local player. The tag check accepts any collider tagged Player, but the
			// team check uses the local player's team.
			if(timeLimit == 0 && other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop && holdState1 == StrongholdHoldState.robberHold){
				showSchedule1 = true;
			}		
			if(timeLimit == 0 && other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber && holdState1 == StrongholdHoldState.copHold){
				showSchedule1 = true;
			}
		}

		else if (Id == 2){
			if(timeLimit == 0 && other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop && holdState2 == StrongholdHoldState.robberHold){
				showSchedule2 = true;
			}		
			if(timeLimit == 0 && other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber && holdState2 == StrongholdHoldState.copHold){
				showSchedule2 = true;
			}
		}
	}
		
	void OnTriggerExit(Collider other){
		if (Id == 1){
			// A capture is cancelled only while the point is still held by the opposing team;
			// otherwise the flag and bar are left as they are.
			if(other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop && holdState1 == StrongholdHoldState.robberHold){
				ScheduleSprite.fillAmount = 0;
				showSchedule1 = false;
			}		
			if(other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber && holdState1 == StrongholdHoldState.copHold){
				ScheduleSprite.fillAmount = 0;
				showSchedule1 = false;
			}
		}

		else if (Id == 2){
			if(other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop && holdState2 == StrongholdHoldState.robberHold){
				ScheduleSprite.fillAmount = 0;
				showSchedule2 = false;
			}		
			if(other.gameObject.tag == "Player" && CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber && holdState2 == StrongholdHoldState.copHold){
				ScheduleSprite.fillAmount = 0;
				showSchedule2 = false;
			}
		}
	}
	
	/// <summary>
	/// Materials 0 and 1 mark a point held by the local player's team, and 2 and 3 mark any other
	/// state, so strongholdMaterials needs at least four entries.
	/// </summary>
	void ChangeStrongholdColor(){
		
		if(Id == 1){
			if((CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop && holdState1 == StrongholdHoldState.copHold) || (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber && holdState1 == StrongholdHoldState.robberHold)){
				// Reading renderer.material gives an instance whose name carries an added suffix,
				// hence Contains. The check avoids reassigning, and creating a new material
				// instance, every frame.
				if (!(biaozhi.renderer.material).name.Contains((strongholdMaterials[0]).name)){
					biaozhi.renderer.material = strongholdMaterials[0];
				}
				if(!(qizi.renderer.material).name.Contains((strongholdMaterials[1]).name)){
					qizi.renderer.material = strongholdMaterials[1];
				}
			}
			else{
				if (!(biaozhi.renderer.material).name.Contains((strongholdMaterials[2]).name)){
					biaozhi.renderer.material = strongholdMaterials[2];
				}
				if(!(qizi.renderer.material).name.Contains((strongholdMaterials[3]).name)){
					qizi.renderer.material = strongholdMaterials[3];
				}
			}
		}
		
		else if (Id == 2){
			if((CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop && holdState2 == StrongholdHoldState.copHold) || (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber && holdState2 == StrongholdHoldState.robberHold)){
				if (!(biaozhi.renderer.material).name.Contains((strongholdMaterials[0]).name)){
					biaozhi.renderer.material = strongholdMaterials[0];
				}
				if(!(qizi.renderer.material).name.Contains((strongholdMaterials[1]).name)){
					qizi.renderer.material = strongholdMaterials[1];
				}
			}
			else{
				if (!(biaozhi.renderer.material).name.Contains((strongholdMaterials[2]).name)){
					biaozhi.renderer.material = strongholdMaterials[2];
				}
				if(!(qizi.renderer.material).name.Contains((strongholdMaterials[3]).name)){
					qizi.renderer.material = strongholdMaterials[3];
				}
			}
		}
	}
}
