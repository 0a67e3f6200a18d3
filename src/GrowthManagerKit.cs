using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's progression: coins, level and experience, nickname, fighting statistics and
/// honor rewards, weapons and carry slots, and skins. Everything is saved in PlayerPrefs.
/// </summary>
public static class GrowthManagerKit
{
	public delegate void GrowthPromptEventHandler(GrowthPrometType pType, int value, string text);

	/// <summary>
	/// Raised for each growth prompt, such as a kill streak, for whoever shows it on screen.
	/// </summary>
	public static event GrowthPromptEventHandler OnGrowthPrompt;

	/// <summary>Exp that each level needs to level up; the last entry is the top level's bar.</summary>
	private static readonly int[] mLevelUpExp = { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000,
		1200, 1400, 1600, 1800, 2000, 2300, 2600, 2900, 3200, 3500, 4000, 4500, 5000, 5500, 6000, 7000, 8000, 9000, 10000, 10000 };

	/// <summary>Character level at which each of the 8 carry slots unlocks by itself, and its coin price.</summary>
	private static readonly int[] mSlotUnlockLevel = { 1, 1, 3, 5, 10, 15, 20, 25 };
	private static readonly int[] mSlotPrice = { 0, 0, 500, 1000, 2000, 4000, 8000, 16000 };

	/// <summary>Name, display name, level, power, clips and fire rate; the last five can be had only once bought.</summary>
	private static readonly string[][] mWeapons = {
		new string[] { "DesertEagle", "Desert Eagle", "1", "3", "2", "2" },
		new string[] { "GLOCK21", "Glock 21", "1", "2", "2", "3" },
		new string[] { "UZI", "UZI", "1", "2", "4", "5" },
		new string[] { "MP5KA5", "MP5K A5", "2", "2", "4", "4" },
		new string[] { "M4", "M4", "2", "3", "3", "4" },
		new string[] { "AK47", "AK47", "2", "4", "3", "4" },
		new string[] { "G36K", "G36K", "2", "3", "4", "4" },
		new string[] { "M87T", "M87T", "2", "4", "1", "1" },
		new string[] { "M249", "M249", "3", "4", "5", "5" },
		new string[] { "AWP", "AWP", "3", "5", "1", "1" },
		new string[] { "RPG", "RPG", "3", "5", "1", "1" },
		new string[] { "M67", "M67 Grenade", "1", "4", "1", "1" },
		new string[] { "MilkBomb", "Milk Bomb", "1", "3", "1", "1" },
		new string[] { "BallisticKnife", "Ballistic Knife", "1", "2", "1", "3" },
		new string[] { "CandyRifle", "Candy Rifle", "3", "4", "4", "4" },
		new string[] { "ChristmasSniper", "Christmas Sniper", "3", "5", "1", "1" },
		new string[] { "GingerbreadBomb", "Gingerbread Bomb", "3", "5", "1", "1" },
		new string[] { "GingerbreadKnife", "Gingerbread Knife", "3", "3", "1", "3" },
		new string[] { "SantaGun", "Santa Gun", "3", "4", "3", "4" },
	};
	private const int Bought_Weapon_From = 14;

	private const int Skin_Num = 28;
	private const int Max_EquipLimited_Num = 8;
	private const int Max_Reward_Level = 5;
	private static readonly string[] mRewardLvStr = { "I", "II", "III", "IV", "V", "Max" };

	/// <summary>Honor name and the statistic's target at reward level 1 (level n needs n times it).</summary>
	private static readonly string[] mRewardHonorName = { "Never Give Up", "Wifi Hunter", "World Hunter", "Headshot!",
		"Dominating!", "Unstoppable!", "Rampage!", "Monster Kill!", "God Like!" };
	private static readonly int[] mRewardTarget = { 5, 20, 20, 10, 5, 3, 2, 1, 1 };

	/// <summary>Round rewards by game mode, then by rating in GrowthGameRatingTag order (A, B, C, D, E, F, S).</summary>
	private static readonly int[][] mOncePlayCoins = { new int[] { 40, 30, 20, 15, 10, 5, 50 }, new int[] { 60, 45, 30, 20, 15, 10, 80 } };
	private static readonly int[][] mOncePlayExp = { new int[] { 20, 15, 10, 8, 5, 2, 25 }, new int[] { 30, 20, 15, 10, 8, 4, 40 } };

	public static void GenGrowthPromptEvent(GrowthPrometType pType, int value, string text)
	{
		if (OnGrowthPrompt != null)
		{
			OnGrowthPrompt(pType, value, text);
		}
	}

	public static int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins", 0);
	}

	/// <summary>Coins earned are also prompted to whoever shows prompts.</summary>
	public static void AddCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins", GetCoins() + coins);
		if (coins > 0) GenGrowthPromptEvent(GrowthPrometType.Coin, coins, "+" + coins);
	}

	public static int GetCharacterLevel()
	{
		return PlayerPrefs.GetInt("CharacterLevel", 1);
	}

	/// <summary>
	/// Exp past a level's need carries over into the next levels; at the top level the bar stays full.
	/// The exp earned is prompted to whoever shows prompts.
	/// </summary>
	public static void AddCharacterExp(int exp)
	{
		GenGrowthPromptEvent(GrowthPrometType.Exp, exp, "+" + exp);
		int level = GetCharacterLevel();
		int levelExp = PlayerPrefs.GetInt("CharacterExp", 0) + exp;
		while (level < mLevelUpExp.Length && levelExp >= mLevelUpExp[level - 1])
		{
			levelExp -= mLevelUpExp[level - 1];
			level++;
		}
		PlayerPrefs.SetInt("CharacterLevel", level);
		PlayerPrefs.SetInt("CharacterExp", Mathf.Min(levelExp, mLevelUpExp[level - 1]));
	}

	/// <summary>
	/// Experience gained inside the given level.
	/// </summary>
	public static int GetCharacterCurLevelExpExist(int level)
	{
		return level == GetCharacterLevel() ? PlayerPrefs.GetInt("CharacterExp", 0) : 0;
	}

	/// <summary>
	/// Experience the given level needs to level up; never 0, since LevelUnitInfoReader divides by it.
	/// </summary>
	public static int GetCharacterCurLevelUpExpNeed(int level)
	{
		return mLevelUpExp[Mathf.Clamp(level, 1, mLevelUpExp.Length) - 1];
	}

	/// <summary>
	/// The key CRMultiplayerManager reads, so the profile's nickname is the one other players see.
	/// </summary>
	public static string GetMyNickName()
	{
		return PlayerPrefs.GetString("LocalMultiplayerNickName", "New Player");
	}

	public static void SetMyNickName(string nickName)
	{
		PlayerPrefs.SetString("LocalMultiplayerNickName", nickName);
	}

	public static int GetFightingStatisticsValue(FightingStatisticsTag tag)
	{
		return PlayerPrefs.GetInt("FightingStatistics_" + tag, 0);
	}

	public static void SetFightingStatisticsValue(FightingStatisticsTag tag, int value)
	{
		PlayerPrefs.SetInt("FightingStatistics_" + tag, value);
	}

	/// <summary>
	/// Never null: the reward rows read it every frame. Once the top level is claimed the row reads
	/// "Max" and can be got no more.
	/// </summary>
	public static RewardUnitInfo GetRewardUnitInfo(FightingStatisticsTag tag)
	{
		int claimed = PlayerPrefs.GetInt("RewardLevel_" + tag, 0);
		RewardUnitInfo info = new RewardUnitInfo();
		info.rewardHonorName = mRewardHonorName[(int)tag];
		info.rewardLv = Mathf.Min(claimed + 1, Max_Reward_Level);
		info.rewardLvStr = mRewardLvStr[claimed];
		info.progressCurValue = GetFightingStatisticsValue(tag);
		info.progressTargetValue = mRewardTarget[(int)tag] * info.rewardLv;
		info.progressRate = Mathf.Min(100, info.progressCurValue * 100 / info.progressTargetValue);
		info.rewardCoins = 100 * info.rewardLv;
		info.canGotReward = claimed < Max_Reward_Level && info.progressCurValue >= info.progressTargetValue;
		return info;
	}

	public static void ReceiveReward(FightingStatisticsTag tag)
	{
		RewardUnitInfo info = GetRewardUnitInfo(tag);
		if (!info.canGotReward)
		{
			return;
		}
		AddCoins(info.rewardCoins);
		PlayerPrefs.SetInt("RewardLevel_" + tag, info.rewardLv);
	}

	public static int GetOncePlayCoinsReward(GrowthGameModeTag mode, GrowthGameRatingTag rating)
	{
		return mOncePlayCoins[(int)mode][(int)rating];
	}

	public static int GetOncePlayExpReward(GrowthGameModeTag mode, GrowthGameRatingTag rating)
	{
		return mOncePlayExp[(int)mode][(int)rating];
	}

	private static GItemInfo GetWeaponItemInfo(string[] w)
	{
		GItemInfo info = new GItemInfo();
		info.mName = w[0];
		info.mNameDisplay = w[1];
		info.mLogoSpriteName = w[0] + "Logo";
		info.mWeaponLevelSpriteName = "WeaponLevel_" + w[2];
		info.mPowerSpriteName = "Power_" + w[3];
		info.mClipSpriteName = "Clips_" + w[4];
		info.mFireRateSpriteName = "FireRate_" + w[5];
		info.mIsEquipped = System.Array.IndexOf(GetCurEquippedWeaponNameList(), w[0]) >= 0;
		return info;
	}

	/// <summary>
	/// The weapons the player has: the first ones from the start, the others once their PlayerPrefs
	/// count is at least 1, as the first-person rounds read "GingerbreadKnife".
	/// </summary>
	public static GItemInfo[] GetUserAllEnabledWeaponItemInfo()
	{
		List<GItemInfo> list = new List<GItemInfo>();
		for (int i = 0; i < mWeapons.Length; i++)
		{
			if (i < Bought_Weapon_From || PlayerPrefs.GetInt(mWeapons[i][0], 0) >= 1)
			{
				list.Add(GetWeaponItemInfo(mWeapons[i]));
			}
		}
		return list.ToArray();
	}

	public static GItemInfo[] GetCurEquippedWeaponItemInfoList()
	{
		List<GItemInfo> list = new List<GItemInfo>();
		foreach (string name in GetCurEquippedWeaponNameList())
		{
			list.Add(GetWeaponItemInfo(System.Array.Find(mWeapons, w => w[0] == name)));
		}
		return list.ToArray();
	}

	/// <summary>
	/// The equipped weapons in the order they were equipped; the first one is carried into a round.
	/// </summary>
	public static string[] GetCurEquippedWeaponNameList()
	{
		string names = PlayerPrefs.GetString("EquippedWeapons", "DesertEagle");
		return names == string.Empty ? new string[0] : names.Split(',');
	}

	/// <summary>
	/// Toggles the named weapon's equip state; a weapon is put on only while a carry slot is free.
	/// </summary>
	public static void ProcessOneWeaponEquipTap(string weaponName)
	{
		List<string> names = new List<string>(GetCurEquippedWeaponNameList());
		if (names.Contains(weaponName))
		{
			names.Remove(weaponName);
		}
		else if (names.Count < GetCurWeaponEquipLimitedNum())
		{
			names.Add(weaponName);
		}
		PlayerPrefs.SetString("EquippedWeapons", string.Join(",", names.ToArray()));
	}

	private static int GetLevelUnlockedSlotNum()
	{
		int slotNum = 0;
		while (slotNum < Max_EquipLimited_Num && GetCharacterLevel() >= mSlotUnlockLevel[slotNum])
		{
			slotNum++;
		}
		return slotNum;
	}

	/// <summary>
	/// Slots unlocked by the character level plus the slots bought, up to 8.
	/// </summary>
	public static int GetCurWeaponEquipLimitedNum()
	{
		return Mathf.Min(Max_EquipLimited_Num, GetLevelUnlockedSlotNum() + PlayerPrefs.GetInt("WeaponEquipSlotsBought", 0));
	}

	/// <summary>
	/// Character level at which the next carry slot unlocks by itself.
	/// </summary>
	public static int GetCurWeaponEquipLimitedUnlockLevel()
	{
		return mSlotUnlockLevel[Mathf.Min(GetLevelUnlockedSlotNum(), Max_EquipLimited_Num - 1)];
	}

	/// <summary>
	/// Coin price of unlocking the next carry slot now.
	/// </summary>
	public static int GetWeaponEquipLimitUpgradePrice()
	{
		return mSlotPrice[Mathf.Min(GetCurWeaponEquipLimitedNum(), Max_EquipLimited_Num - 1)];
	}

	/// <summary>
	/// Buys the next carry slot when one is locked and the coins suffice.
	/// </summary>
	public static bool UpgradeWeaponEquipLimitedNum()
	{
		int price = GetWeaponEquipLimitUpgradePrice();
		if (GetCurWeaponEquipLimitedNum() >= Max_EquipLimited_Num || GetCoins() < price)
		{
			return false;
		}
		AddCoins(-price);
		PlayerPrefs.SetInt("WeaponEquipSlotsBought", PlayerPrefs.GetInt("WeaponEquipSlotsBought", 0) + 1);
		return true;
	}

	/// <summary>
	/// All 28 skins, "Skin1" to "Skin28"; skin n has id n.
	/// </summary>
	public static string[] GetUserAllEnabledSkinName()
	{
		string[] names = new string[Skin_Num];
		for (int i = 0; i < Skin_Num; i++)
		{
			names[i] = "Skin" + (i + 1);
		}
		return names;
	}

	private static GSkinItemInfo GetSkinItemInfo(string skinName)
	{
		GSkinItemInfo info = new GSkinItemInfo();
		info.mId.mId_3 = int.Parse(skinName.Substring(4));
		info.mNameDisplay = "Skin " + info.mId.mId_3;
		return info;
	}

	public static GSkinItemInfo[] GetUserAllEnabledSkinItemInfo()
	{
		return System.Array.ConvertAll(GetUserAllEnabledSkinName(), GetSkinItemInfo);
	}

	public static GSkinItemInfo GetCurSettedSkinInfo()
	{
		return GetSkinItemInfo(PlayerPrefs.GetString("CurSettedSkin", "Skin1"));
	}

	public static bool SetCurSettedSkin(string skinName)
	{
		if (System.Array.IndexOf(GetUserAllEnabledSkinName(), skinName) < 0)
		{
			return false;
		}
		PlayerPrefs.SetString("CurSettedSkin", skinName);
		return true;
	}
}
