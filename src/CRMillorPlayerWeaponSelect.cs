using UnityEngine;

/// <summary>
/// Shows the weapon a mirrored player holds: of the weapons under "Capsule/handother/handright"
/// ("hand", "sword", "bow", "club", "ladder", "valve") only the one named weaponSelectName is
/// active.
/// </summary>
public class CRMillorPlayerWeaponSelect : MonoBehaviour
{
	public string weaponSelectName = "hand";

	private Transform m_Hand;

	void Start()
	{
		m_Hand = transform.Find("Capsule/handother/handright");
	}

	void Update()
	{
		foreach (Transform weapon in m_Hand) {
			weapon.gameObject.SetActive(weapon.name == weaponSelectName);
		}
	}
}
