using UnityEngine;

public class CRSynEvent : MonoBehaviour
{
}
