/*
 * Keeps one weapon in allWeapons active at a time, chosen by index, and on CRInput's switch
 * request changes to the weapon whose name matches the requested icon. Update also marks the
 * matching slot among the player's first six props as selected. Death and rebirth toggle a flag
 * that blocks switching.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Will act as a container of weapon with method of taking weapon to hands.
/// </summary>
public class CRWeaponManager : MonoBehaviour {
	
	
	public List<CRWeaponScript> allWeapons = new List<CRWeaponScript>();
	
	public CRWeaponScript SelectedWeapon;
	
	float SwitchTime = 0.5f;
	
	public int index;
	
	public AudioClip takeInAudio;
	
	GameObject defaultPrimaryWeap;
	GameObject defaultSecondaryWeap;
	
	bool canSwitch;
	
	Camera cam;
	
	RaycastHit hit;
	
	GameObject UIRoot;
	
	string iconName = string.Empty;
	
	bool playerDieFlag = false;
	
	CRSTProp m_Props = new CRSTProp();
	
	void Awake(){
		//Turn OFF ALL the weapons here
		for (int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
		//Inactive all weapon
		for (int i = 0; i < allWeapons.Count; i++) {
			allWeapons[i].gameObject.SetActive(false);
		}
		
		// allWeapons must not be empty and index must be in range, or startup throws.
		TakeFirstWeapon(allWeapons[index].gameObject);
		
		UIRoot = GameObject.Find("UIRoot");
	}
	
	void Update(){
		
		/*1. pause game*/
		if (Time.timeScale < 0.01) {
			return ;
		}
		
		SelectedWeapon = allWeapons [index];
		
		for (int i = 0; i < 6; i++) {
			CRPlayer.mInstance.m_STProps[i].PropSelected = false;
			
			// The hand weapon never marks a prop slot, so with hand selected all six slots end
			// unselected.
			if (SelectedWeapon.weaponName == CRPlayer.mInstance.m_STProps[i].PropIconName && SelectedWeapon.weaponName != "hand"){
				CRPlayer.mInstance.m_STProps[i].PropSelected = true;
			}
		}
		
		if (allWeapons.Count < 2) {
			return ;
		}
		if (canSwitch && !playerDieFlag) {
			// The request is consumed only here, so one made while dead or with fewer than two
			// weapons stays pending until switching is allowed again.
			if (CRInput.mInstance.m_bSwitch) {
				CRInput.mInstance.m_bSwitch = false;
				iconName = CRInput.mInstance.m_PropIconName;	
				for (int i = 0; i < allWeapons.Count; i++) {
					if (allWeapons[i].weaponName.Equals(iconName)) {
						if (i != index){
							SwitchWeapons(allWeapons[index].gameObject, allWeapons[i].gameObject);
						}
						// With duplicate names each match switches in turn, so the last one ends
						// selected.
						index = i;
					}
				}
			}
		}
	}
	
	void TakeFirstWeapon(GameObject nextWeapon) {
		audio.clip = takeInAudio;
		audio.Play();
		
		nextWeapon.SetActive(true);	
		nextWeapon.SendMessage("selectWeapon");
		canSwitch = true;
	}
	
	public void SwitchWeapons(GameObject currentWeapon, GameObject nextWeapon) {
		canSwitch = false;
		if (currentWeapon.active) {
			currentWeapon.SendMessage("deselectWeapon");	
		}
		audio.clip = takeInAudio;
		audio.Play();
		
		currentWeapon.SetActive(false);
		
		nextWeapon.SetActive(true);
		nextWeapon.SendMessage("selectWeapon");
		
		
		
		canSwitch = true;
	}
	
	void PlayerDie(){
		playerDieFlag = true;
	}
	
	void PlayerRebirth(){
		playerDieFlag = false;
	}


}
