using UnityEngine;

public class UIPopMessageDirector : MonoBehaviour
{
}
