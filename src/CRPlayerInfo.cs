using UnityEngine;

public class CRPlayerInfo : MonoBehaviour
{
}
