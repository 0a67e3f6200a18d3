using UnityEngine;

public class CNRMultiplayerManager : MonoBehaviour
{
}
