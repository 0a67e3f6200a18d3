/// <summary>
/// One weapon of the catalogue as the profile's weapon cards and carry slots show it.
/// </summary>
public class GItemInfo
{
	public string mName;
	public string mNameDisplay;
	public string mLogoSpriteName;
	public string mWeaponLevelSpriteName;
	public string mPowerSpriteName;
	public string mClipSpriteName;
	public string mFireRateSpriteName;
	public bool mIsEquipped;
}
