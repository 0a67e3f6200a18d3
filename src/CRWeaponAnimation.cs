/*
 * Declares weapon animation clip names, speeds and object references for a weapon, with an empty
 * Awake.
 */
using UnityEngine;

public class CRWeaponAnimation : MonoBehaviour {
	
	private string PlayThis;
	
	GameObject player;
	string Idle = "Idle";
	string Reload = "Reload";
	string Shoot = "Fire";
	
	string TakeIn = "TakeIn";
	string TakeOut = "TakeOut";
	
	GameObject qiang1;
	

	
	
	float FireAnimationSpeed = 1.0f;
	float TakeInOutSpeed = 1.0f;
	
	void Awake(){
		
	}
	

}
