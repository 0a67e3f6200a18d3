using UnityEngine;

public class CRPlayer : MonoBehaviour
{
}
