/// <summary>
/// Coins and the levels of the four upgradable weapons of the first-person rounds.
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
		return 0;
	}

	public static int GetWeaponLevel(Weapon_Type wType)
	{
		return 0;
	}

	public static void SetWeaponLevel(Weapon_Type wType, int level)
	{
	}
}
