using UnityEngine;

public class CNRConnectMenu : MonoBehaviour
{
}
