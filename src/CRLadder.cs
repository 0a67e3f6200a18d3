using UnityEngine;

public class CRLadder : MonoBehaviour
{
}
