/*
 * Puts one random tip from UserDataController into this label.
 */
using UnityEngine;

public class RandomTipsShow : MonoBehaviour {
	
	void Start () {
        gameObject.GetComponent<UILabel>().text = UserDataController.GetRandomTips();
	}
	
	void Update () {
	
	}
}
