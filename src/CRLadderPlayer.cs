using UnityEngine;

public class CRLadderPlayer : MonoBehaviour
{
}
