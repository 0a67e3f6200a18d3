/// <summary>
/// One prop slot of the player: the type, how many are carried, the icon (and weapon) name and
/// whether it is the selected one. A class, so that the HUD list and m_STProps share the slots.
/// </summary>
public class CRSTProp
{
	public CRPropType proptype;
	public int PropNum;
	public string PropIconName = string.Empty;
	public bool PropSelected;
}
