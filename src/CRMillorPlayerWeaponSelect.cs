using UnityEngine;

public class CRMillorPlayerWeaponSelect : MonoBehaviour
{
}
