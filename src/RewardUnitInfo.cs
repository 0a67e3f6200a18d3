/// <summary>
/// State of one honor reward: its current level, the progress towards the next and the coins it
/// pays.
/// </summary>
public class RewardUnitInfo
{
	public string rewardHonorName;
	public int rewardLv;
	public string rewardLvStr;
	public int progressCurValue;
	public int progressTargetValue;
	/// <summary>Progress as a percentage, 0 to 100.</summary>
	public int progressRate;
	public int rewardCoins;
	public bool canGotReward;
}
