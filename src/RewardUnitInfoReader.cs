/*
 * Shows one reward entry. Start and RefreshRewardInfo cache a RewardUnitInfo for tag from
 * GrowthManagerKit, and Update redraws its name, progress, coins and claim button from that cache
 * every frame.
 */
using UnityEngine;

public class RewardUnitInfoReader : MonoBehaviour {
	public UILabel nameAndDescriptionLabel;
	public UILabel progressNumLabel;
	public UISprite progressFgSprite;
	public UIImageButton rewardGetBtn;
	public UILabel coinsAddNumLabel;
	
	public FightingStatisticsTag 	tag;
	public RewardUnitInfo	rInfo;
	
	public void RefreshRewardInfo(){
		rInfo = GrowthManagerKit.GetRewardUnitInfo( tag );
	}
	
	void Start () {
		rInfo = GrowthManagerKit.GetRewardUnitInfo( tag );
	}
	
	void Update () {
		nameAndDescriptionLabel.text = rInfo.rewardHonorName+" (Lv."+rInfo.rewardLvStr+")";
		progressNumLabel.text = "(" + rInfo.progressCurValue+"/"+rInfo.progressTargetValue +")";
		// progressRate is a percent: 45 gives a fill of 0.45.
		progressFgSprite.fillAmount = rInfo.progressRate*0.01f;
		coinsAddNumLabel.text = " + "+rInfo.rewardCoins;
		
		// The claim button is enabled exactly while canGotReward is true.
		if(rInfo.canGotReward){
			rewardGetBtn.isEnabled = true;
		}else{
			rewardGetBtn.isEnabled = false;	
		}
	}
}
