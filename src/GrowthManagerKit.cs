/// <summary>
/// The player's progression: coins, level and experience, nickname, fighting statistics and
/// honor rewards, weapons and carry slots, and skins.
/// </summary>
public static class GrowthManagerKit
{
	public delegate void GrowthPromptEventHandler(GrowthPrometType pType, int value, string text);

	/// <summary>
	/// Raised for each growth prompt, such as a kill streak, for whoever shows it on screen.
	/// </summary>
	public static event GrowthPromptEventHandler OnGrowthPrompt;

	public static void GenGrowthPromptEvent(GrowthPrometType pType, int value, string text)
	{
		if (OnGrowthPrompt != null)
		{
			OnGrowthPrompt(pType, value, text);
		}
	}

	public static int GetCoins()
	{
		return 0;
	}

	public static void AddCoins(int num)
	{
	}

	public static int GetCharacterLevel()
	{
		return 0;
	}

	public static void AddCharacterExp(int exp)
	{
	}

	/// <summary>
	/// Experience gained inside the given level.
	/// </summary>
	public static int GetCharacterCurLevelExpExist(int level)
	{
		return 0;
	}

	/// <summary>
	/// Experience the given level needs to level up; never 0, since LevelUnitInfoReader divides by it.
	/// </summary>
	public static int GetCharacterCurLevelUpExpNeed(int level)
	{
		return 1;
	}

	public static string GetMyNickName()
	{
		return string.Empty;
	}

	public static void SetMyNickName(string nickName)
	{
	}

	public static int GetFightingStatisticsValue(FightingStatisticsTag tag)
	{
		return 0;
	}

	public static void SetFightingStatisticsValue(FightingStatisticsTag tag, int value)
	{
	}

	/// <summary>
	/// Never null: the reward rows read it every frame.
	/// </summary>
	public static RewardUnitInfo GetRewardUnitInfo(FightingStatisticsTag tag)
	{
		return new RewardUnitInfo();
	}

	public static void ReceiveReward(FightingStatisticsTag tag)
	{
	}

	public static int GetOncePlayCoinsReward(GrowthGameModeTag mode, GrowthGameRatingTag rating)
	{
		return 0;
	}

	public static int GetOncePlayExpReward(GrowthGameModeTag mode, GrowthGameRatingTag rating)
	{
		return 0;
	}

	public static GItemInfo[] GetUserAllEnabledWeaponItemInfo()
	{
		return new GItemInfo[0];
	}

	public static GItemInfo[] GetCurEquippedWeaponItemInfoList()
	{
		return new GItemInfo[0];
	}

	public static string[] GetCurEquippedWeaponNameList()
	{
		return new string[0];
	}

	/// <summary>
	/// Toggles the named weapon's equip state.
	/// </summary>
	public static void ProcessOneWeaponEquipTap(string weaponName)
	{
	}

	public static int GetCurWeaponEquipLimitedNum()
	{
		return 0;
	}

	/// <summary>
	/// Character level at which the next carry slot unlocks by itself.
	/// </summary>
	public static int GetCurWeaponEquipLimitedUnlockLevel()
	{
		return 0;
	}

	/// <summary>
	/// Coin price of unlocking the next carry slot now.
	/// </summary>
	public static int GetWeaponEquipLimitUpgradePrice()
	{
		return 0;
	}

	public static bool UpgradeWeaponEquipLimitedNum()
	{
		return false;
	}

	public static string[] GetUserAllEnabledSkinName()
	{
		return new string[0];
	}

	public static GSkinItemInfo[] GetUserAllEnabledSkinItemInfo()
	{
		return new GSkinItemInfo[0];
	}

	public static GSkinItemInfo GetCurSettedSkinInfo()
	{
		return new GSkinItemInfo();
	}

	public static bool SetCurSettedSkin(string skinName)
	{
		return false;
	}
}
