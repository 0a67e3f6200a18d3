public static class UserDataKit
{
	public enum Weapon_Type
	{
		Deagle,
		M4,
		AK,
		Rifle,
	}
}
