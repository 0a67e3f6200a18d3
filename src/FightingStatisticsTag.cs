/// <summary>
/// One fighting statistic and the honor reward kept on it. Saved as an int in scenes (the
/// RewardUnitInfoReader rows) and in the saved data, so only append.
/// </summary>
public enum FightingStatisticsTag
{
	tMaxDeadOneRound,
	tTotalKillInLocalWifiMultiplayer,
	tTotalKillInWorldwideMultiplayer,
	tTotalHeadshotKill,
	tTotalTwoKill,
	tTotalFourKill,
	tTotalSixKill,
	tTotalEightKill,
	tTotalGoldLikeKill,
}
