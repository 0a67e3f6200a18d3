using UnityEngine;

/// <summary>
/// The weapon a mirrored player holds, by weapon name ("hand", "sword", "bow", "club", "ladder",
/// "valve").
/// </summary>
public class CRMillorPlayerWeaponSelect : MonoBehaviour
{
	public string weaponSelectName = "hand";
}
