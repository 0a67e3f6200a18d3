/*
 * Claims a reward on click, using the tag of the parent's RewardUnitInfoReader.
 */
using UnityEngine;

public class RewardUnitButtonEventKit : MonoBehaviour {
	public enum ButtonName {
		Nil,
		RewardReceive
	}
	public ButtonName buttonName;
	
	void OnClick () {
		if(!enabled) return;
		
		switch (buttonName) {
		case ButtonName.RewardReceive:
			// The tip panel opens before ReceiveReward, and the parent then refreshes its cached
			// info for its next Update.
			UIProfileDirector.mInstance.PopRewardTipPanel( transform.parent.GetComponent<RewardUnitInfoReader>().tag );
			GrowthManagerKit.ReceiveReward( transform.parent.GetComponent<RewardUnitInfoReader>().tag );
			transform.parent.GetComponent<RewardUnitInfoReader>().RefreshRewardInfo();
			break;
		}	
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
