using UnityEngine;

/// <summary>
/// Coins and the levels of the four upgradable weapons of the first-person rounds. The coins are
/// GrowthManagerKit's, so every coin label shows the same number.
/// </summary>
public static class UserDataKit
{
	public enum Weapon_Type
	{
		Deagle,
		M4,
		AK,
		Rifle,
	}

	public static int GetCoins()
	{
		return GrowthManagerKit.GetCoins();
	}

	/// <summary>
	/// 1 to 3; every weapon starts at 1.
	/// </summary>
	public static int GetWeaponLevel(Weapon_Type wType)
	{
		return PlayerPrefs.GetInt("WeaponLevel_" + wType, 1);
	}

	public static void SetWeaponLevel(Weapon_Type wType, int level)
	{
		PlayerPrefs.SetInt("WeaponLevel_" + wType, level);
	}
}
