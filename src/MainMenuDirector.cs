using UnityEngine;

public class MainMenuDirector : MonoBehaviour
{
}
