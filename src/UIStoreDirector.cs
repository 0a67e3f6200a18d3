using UnityEngine;

public class UIStoreDirector : MonoBehaviour
{
}
