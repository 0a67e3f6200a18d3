using UnityEngine;

public class Game : MonoBehaviour
{
}
