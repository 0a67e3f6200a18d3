/*
 * Keeps the weapon manager's list in step with the prop counts in CRPlayer's m_STProps, and
 * handles the "use" input by casting a short ray from the centre of the screen. Each frame, Update
 * first scans the prop array: the first prop type with a nonzero count whose per-type flag is
 * still clear gets its CRWeaponScript, found by weaponName in playerWeapons, appended to
 * CRWeaponManager.allWeapons and selected. When use is pressed, the ray's hit layer decides
 * whether a valve is knocked, a valve or ladder is placed, or the selected prop is dropped into
 * the world as a thrown physics object. Placing or dropping lowers that prop's count, and a count
 * reaching zero clears the flag, removes the weapon and returns selection to index 0. Awake must
 * run before Update, since it caches the manager, controller, camera and audio source that Update
 * dereferences.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Expects an AudioSource and a CharacterController on the same GameObject, a scene object tagged
/// WeaponManager, an object named "Main Camera", and a child at LookObject/Main Camera/Weapon
/// Camera/Direction.
/// </summary>
public class CRWeaponPickUp:MonoBehaviour
{
	/// <summary>
	/// Only Add changes the weapon manager in Update; under Replace the scan still marks the prop
	/// type as handled and leaves pickWeaponFlag set.
	/// </summary>
	public enum PickUpStyle
	{
		Replace = 0,
		Add = 1,
	}
	
	public PickUpStyle pickUpStyle;
	int pickAmmoMultiply = 1;
	int reserveAmmoLimit = 3;
	/// <summary>
	/// Size of the push given to a dropped prop's rigidbody, applied along the negative up axis of
	/// spawnObject.
	/// </summary>
	public float throwForce = 150;
	
	/// <summary>
	/// Dropped props appear at this transform's position; most also take its rotation, but the
	/// sword and ladder drops in the no-hit path take the player's rotation.
	/// </summary>
	public Transform spawnObject;
	public List<GameObject> weapons = new List<GameObject>();
	/// <summary>
	/// Looked up by weaponName against the strings "sword", "bow", "club", "ladder" and "valve".
	/// The lookup loops do not break, so with two entries of the same name the later one wins; with
	/// none, newWeapon or oldWeapon keeps whatever it held before.
	/// </summary>
	public List<CRWeaponScript> playerWeapons = new List<CRWeaponScript>();
	List<string> actionsList = new List<string>();
	List<float> timer = new List<float>();
	
	int		  actionsToDisplay = 5;
	float	  messageTimeOut = 5.0f;
	
	string weapName;
	
	/// <summary>
	/// Name searched for during the pickup scan; it is reset to empty only after a successful Add.
	/// </summary>
	string pickWeaponName = string.Empty;
	/// <summary>
	/// Name of the prop being spent by the current use press, used to find oldWeapon when its count
	/// runs out.
	/// </summary>
	string throwWeaponName = string.Empty;
	GameObject weaponToThrow;
	/// <summary>
	/// newWeapon and oldWeapon are fields, so their values persist between frames and between
	/// presses.
	/// </summary>
	CRWeaponScript newWeapon;
	CRWeaponScript oldWeapon;
	GameObject WeaponToPick;
	CRWeaponManager weapManager;
	float color = 0.0f;
	string text = string.Empty;
	/// <summary>
	/// The controller height is compared against prevHeight every frame to detect a change.
	/// </summary>
	CharacterController controller;
	float prevHeight;
	
	bool pickWeaponFlag = false;
	
	GameObject UIRoot;
	Camera cam;
	GameObject jidi;
	
	RaycastHit hit;
	
	AudioSource audioSource;
	
	/// <summary>
	/// Each flag is true while that prop type has already been handled by the pickup scan. The scan
	/// acts only on a clear flag, and the flag is cleared again only when the matching count is
	/// lowered to zero.
	/// </summary>
	bool swordFlag = false;
	bool bowFlag = false;
	bool clubFlag = false;
	bool ladderFlag = false;
	bool handFlag = false;
	bool valveFlag = false;
	
	/// <summary>
	/// Reset at the start of each Update so that at most one prop type is picked up per frame.
	/// </summary>
	bool onceTime = false;
	
	/// <summary>
	/// Prefabs cloned when the matching prop is dropped; each needs a Rigidbody and a CRProp
	/// component.
	/// </summary>
	public GameObject sword;
	public GameObject bow;
	public GameObject club;
	public GameObject ladder;
	public GameObject valve;
	
	/// <summary>
	/// Played through the cached AudioSource when the ray hits an object on layer 15.
	/// </summary>
	public AudioClip doorSound;
	
	/// <summary>
	/// Caches scene references. If no object carries the WeaponManager tag, FindWithTag yields
	/// nothing and the chained GetComponent call throws. mainCamera is declared below this method,
	/// which C# allows for fields.
	/// </summary>
	void Awake()
	{	
		audioSource = GetComponent<AudioSource> ();
		
		weapManager = GameObject.FindWithTag("WeaponManager").GetComponent<CRWeaponManager>();
	 	controller = GetComponent<CharacterController>();
	 	// Seeding prevHeight here keeps the first Update from treating the starting height as a
	 	// change.
	 	prevHeight = controller.height;
		this.UIRoot = GameObject.Find("UIRoot");
		jidi = GameObject.Find ("jidi");
		mainCamera = GameObject.Find ("Main Camera");
	}
	
	private GameObject mainCamera;
	
	void Update()
	{
		// Any change in the controller height since the last frame clears WeaponToPick and records
		// the new height, so the next change is measured from here.
		if(prevHeight != controller.height)
	    {
	         WeaponToPick = null;
	       	 prevHeight = controller.height;
		}
		
		onceTime = false;
		// Entries are visited in array order; onceTime stops the loop after the first entry that
		// triggers a pickup. For example, if both sword and bow counts are positive and both flags
		// are clear, the sword is added this frame and the bow on the next.
		for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length; i++)
		{
			if(onceTime == true)
			{
				break;
			}
			
			// A count of zero means the player holds none of that prop, so the entry is skipped.
			if(CRPlayer.mInstance.m_STProps[i].PropNum != 0)
			{
				// Fires once for each stretch in which the sword count stays positive: after
				// swordFlag is set, later frames pass over it until a drop brings the count back
				// to zero.
				if((CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropSword) && swordFlag == false )
				{
					onceTime = true;
					
					swordFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "sword";
					
					// pickWeaponFlag has just been set true, so this block always runs when the
					// type check passes.
					if(pickWeaponFlag)
					{
						// Scans the whole list without breaking, so a later entry with the same
						// name replaces an earlier one.
						for(int j = 0 ; j < playerWeapons.Count ; j++)
						{
							if (pickWeaponName.Equals (playerWeapons [j].weaponName)) 
							{
								newWeapon = playerWeapons [j];
							}//if end
						}//for end
						
						if (pickUpStyle == PickUpStyle.Add) 
						{
							// If the manager already holds this script, the return leaves Update
							// at once, which also skips the use-input handling below for this
							// frame.
							if (weapManager.allWeapons.Contains (newWeapon)) 
							{
								pickWeaponFlag = false;
								return;
							}//if end			
							weapManager.allWeapons.Add (newWeapon);
							// The new script sits at the end of the list, so Count - 1 addresses
							// it. For example, if allWeapons held 2 entries, the sword becomes
							// entry 2 and index is set to 2.
							weapManager.SwitchWeapons (weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [weapManager.allWeapons.Count - 1].gameObject);
							// index is kept pointing at the entry that was just switched to.
							weapManager.index = weapManager.allWeapons.Count - 1;
							pickWeaponFlag = false;
							pickWeaponName = string.Empty;
						}
					}
				}
				// The bow follows the same steps as the sword, keyed on PropBow, bowFlag and the
				// name "bow".
				if((CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropBow) && bowFlag == false )
				{
					onceTime = true;
					
					bowFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "bow";
					
					if(pickWeaponFlag)
					{
						for(int j = 0 ; j < playerWeapons.Count ; j++)
						{
							if (pickWeaponName.Equals (playerWeapons [j].weaponName)) 
							{
								newWeapon = playerWeapons [j];
							}//if end
						}//for end
						
						if (pickUpStyle == PickUpStyle.Add) 
						{
							if (weapManager.allWeapons.Contains (newWeapon)) 
							{
								pickWeaponFlag = false;
								return;
							}//if end			
							weapManager.allWeapons.Add (newWeapon);
							weapManager.SwitchWeapons (weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [weapManager.allWeapons.Count - 1].gameObject);
							weapManager.index = weapManager.allWeapons.Count - 1;
							pickWeaponFlag = false;
							pickWeaponName = string.Empty;
						}
					}
				}
				// The club follows the same steps, keyed on PropClub, clubFlag and the name
				// "club".
				if((CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropClub) && clubFlag == false )
				{
					onceTime = true;
					
					clubFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "club";
					
					if(pickWeaponFlag)
					{
						for(int j = 0 ; j < playerWeapons.Count ; j++)
						{
							if (pickWeaponName.Equals (playerWeapons [j].weaponName)) 
							{
								newWeapon = playerWeapons [j];
							}//if end
						}//for end
						
						if (pickUpStyle == PickUpStyle.Add) 
						{
							if (weapManager.allWeapons.Contains (newWeapon)) 
							{
								pickWeaponFlag = false;
								return;
							}//if end			
							weapManager.allWeapons.Add (newWeapon);
							weapManager.SwitchWeapons (weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [weapManager.allWeapons.Count - 1].gameObject);
							weapManager.index = weapManager.allWeapons.Count - 1;
							pickWeaponFlag = false;
							pickWeaponName = string.Empty;
						}
					}
				}
				// The ladder follows the same steps, keyed on PropLadder, ladderFlag and the name
				// "ladder".
				if((CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder) && ladderFlag == false )
				{
					onceTime = true;
					
					ladderFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "ladder";
					
					if(pickWeaponFlag)
					{
						for(int j = 0 ; j < playerWeapons.Count ; j++)
						{
							if (pickWeaponName.Equals (playerWeapons [j].weaponName)) 
							{
								newWeapon = playerWeapons [j];
							}//if end
						}//for end
						
						if (pickUpStyle == PickUpStyle.Add) 
						{
							if (weapManager.allWeapons.Contains (newWeapon)) 
							{
								pickWeaponFlag = false;
								return;
							}//if end			
							weapManager.allWeapons.Add (newWeapon);
							weapManager.SwitchWeapons (weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [weapManager.allWeapons.Count - 1].gameObject);
							weapManager.index = weapManager.allWeapons.Count - 1;
							pickWeaponFlag = false;
							pickWeaponName = string.Empty;
						}
					}
				}
				// The valve follows the same steps, keyed on PropValve, valveFlag and the name
				// "valve".
				if((CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve) && valveFlag == false)
				{
					onceTime = true;
					
					valveFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "valve";
					
					if(pickWeaponFlag)
					{
						for(int j = 0 ; j < playerWeapons.Count ; j++)
						{
							if (pickWeaponName.Equals (playerWeapons [j].weaponName)) 
							{
								newWeapon = playerWeapons [j];
							}//if end
						}//for end
						
						if (pickUpStyle == PickUpStyle.Add) 
						{
							if (weapManager.allWeapons.Contains (newWeapon)) 
							{
								pickWeaponFlag = false;
								return;
							}//if end			
							weapManager.allWeapons.Add (newWeapon);
							weapManager.SwitchWeapons (weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [weapManager.allWeapons.Count - 1].gameObject);
							weapManager.index = weapManager.allWeapons.Count - 1;
							pickWeaponFlag = false;
							pickWeaponName = string.Empty;
						}
					}
				}
			}
		}
		
		// The input flag is cleared as soon as it is read, so one press is handled once.
		if(CRInput.mInstance.m_bUse)
		{
			CRInput.mInstance.m_bUse = false;
			
			// Ray origin: the centre of the screen, projected onto the camera's near clip plane.
			Vector3 point = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, mainCamera.camera.nearClipPlane));
			// The ray points along the forward axis of the Direction child. transform.Find returns
			// null if that path is missing, and the call on it then throws.
			Vector3 fwd = transform.Find("LookObject/Main Camera/Weapon Camera/Direction").TransformDirection (Vector3.forward);
			// Only colliders within 3 world units are hit; a miss falls through to the else
			// branch, which can still drop the selected prop.
			if(Physics.Raycast(point, fwd, out hit, 3))
			{
				Debug.Log (hit.collider.gameObject.layer);
				int layer = hit.collider.gameObject.layer;
				
				// A layer 15 hit sends a knock event with the m_ValveID of the CRValve found on
				// the hit object or its children, and plays doorSound. No prop count changes.
				if(layer == 15)
				{
					CRSynEvent.mInstance.GenValveKnockEvent(hit.collider.gameObject.GetComponentInChildren<CRValve>().m_ValveID);
					audioSource.clip = doorSound;
					audioSource.Play();
				}
				else if (layer == 16)
				{
					// A layer 16 hit does something only while the valve is selected: it sends an
					// enable event for the valve found under the hit object and then spends one
					// valve.
					if(weapManager.SelectedWeapon.weaponName.Equals("valve"))
					{
						throwWeaponName = "valve";
						
						CRSynEvent.mInstance.GenValveEnableEvent(hit.collider.gameObject.GetComponentInChildren<CRValve>().m_ValveID);
						
						// Every PropValve entry is lowered by one. For example, a count of 2
						// becomes 1 and the valve stays selected; a count of 1 becomes 0, which
						// clears valveFlag and removes the valve from the manager.
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									valveFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									// Selection moves to the first entry of allWeapons, then the
									// spent weapon is taken out of the list and index is set to
									// match that first slot.
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
				}
				else if (layer == 17)
				{
					// A layer 17 hit does something only while the ladder is selected: it sends
					// the hit CRLadder's m_LadderID in an enable event, sets the hit CRProp's
					// state to PropInWall, shows its MeshRenderer, and then spends one ladder.
					if(weapManager.SelectedWeapon.weaponName.Equals("ladder"))
					{
						throwWeaponName = "ladder";
						CRSynEvent.mInstance.GenLadderEnableEvent((hit.collider.gameObject.GetComponent<CRLadder>().m_LadderID));
						hit.collider.gameObject.GetComponent<CRProp>().m_Propstate = CRPropState.PropInWall;
						hit.collider.gameObject.GetComponent<MeshRenderer>().enabled = true;
						
						Debug.Log ("gen ladder in ladderPositioner");
						
						// The ladder count is spent in the same way as the valve count in the
						// layer 16 branch, clearing ladderFlag when it reaches zero.
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									ladderFlag = false; 
									
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
						
					}
				}
				else if(CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Close)
				{
					
					// On any other hit layer, the selected prop is dropped only while
					// mEDoorOpenOrClose equals Close; otherwise the press does nothing. The five
					// name checks are independent ifs, each reading SelectedWeapon afresh, so a
					// selection change made by an earlier block is seen by the later ones in the
					// same press.
					if(weapManager.SelectedWeapon.weaponName.Equals("sword"))
					{
						throwWeaponName = "sword";
						// The clone is cast with as, so a prefab that is not a GameObject would
						// leave weaponToThrow null.
						weaponToThrow = Instantiate(sword ,spawnObject.position ,spawnObject.rotation)as GameObject;
						// Pushes the clone downward relative to spawnObject, using the rigidbody's
						// default force mode.
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						// The clone is marked as lying on the ground before the create event is
						// raised, so the event carries that state.
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						// One sword is spent per drop; at zero, swordFlag is cleared so that a
						// later pickup can add the sword again.
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropSword)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									swordFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// The bow drop matches the sword drop, using the bow prefab, PropBow and
					// bowFlag.
					if(weapManager.SelectedWeapon.weaponName.Equals("bow"))
					{
						throwWeaponName = "bow";
						weaponToThrow = Instantiate(bow ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropBow)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									bowFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// The club drop uses the club prefab, PropClub and clubFlag.
					if(weapManager.SelectedWeapon.weaponName.Equals("club"))
					{
						throwWeaponName = "club";
						weaponToThrow = Instantiate(club ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropClub)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									clubFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// The ladder can also be dropped as a loose object here, which differs from
					// the layer 17 placement that marks an existing ladder as PropInWall.
					if(weapManager.SelectedWeapon.weaponName.Equals("ladder"))
					{
						throwWeaponName = "ladder";
						Debug.Log ("xxxxx");
						weaponToThrow = Instantiate(ladder ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								// Logs the ladder count left after this drop.
								Debug.Log ("ladder: " + CRPlayer.mInstance.m_STProps[i].PropNum);
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									ladderFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// The valve drop uses the valve prefab, PropValve and valveFlag.
					if(weapManager.SelectedWeapon.weaponName.Equals("valve"))
					{
						throwWeaponName = "valve";
						weaponToThrow = Instantiate(valve ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									valveFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
				}
			}
			else
			{
				// When the ray hits nothing, the same door-state rule and the same five drops
				// apply as for an unhandled hit layer.
				if(CRMultiplayerManager.mInstance.mEDoorOpenOrClose == (int)EDoorOpenOrClose.Close)
				{
					if(weapManager.SelectedWeapon.weaponName.Equals("sword"))
					{
						throwWeaponName = "sword";
						// In this branch the sword clone takes the player's rotation instead of
						// spawnObject's; bow, club and valve still use spawnObject's rotation.
						weaponToThrow = Instantiate(sword ,spawnObject.position ,transform.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropSword)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									swordFlag = false; 
									//检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// The bow drop matches the one in the hit branch above.
					if(weapManager.SelectedWeapon.weaponName.Equals("bow"))
					{
						throwWeaponName = "bow";
						weaponToThrow = Instantiate(bow ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropBow)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									bowFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// The club drop matches the one in the hit branch above.
					if(weapManager.SelectedWeapon.weaponName.Equals("club"))
					{
						throwWeaponName = "club";
						weaponToThrow = Instantiate(club ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropClub)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									clubFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
					// Like the sword, the ladder in this branch is spawned with the player's
					// rotation.
					if(weapManager.SelectedWeapon.weaponName.Equals("ladder"))
					{
						throwWeaponName = "ladder";
						weaponToThrow = Instantiate(ladder ,spawnObject.position ,transform.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									ladderFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
						
					}
					// The valve drop matches the one in the hit branch; its count reaching zero
					// clears valveFlag and resets the selection to index 0.
					if(weapManager.SelectedWeapon.weaponName.Equals("valve"))
					{
						throwWeaponName = "valve";
						weaponToThrow = Instantiate(valve ,spawnObject.position ,spawnObject.rotation)as GameObject;
						weaponToThrow.rigidbody.AddForce (-spawnObject.transform.up * throwForce);
						weaponToThrow.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
						CRSynEvent.mInstance.GenPropCreateEvent(weaponToThrow.GetComponent<CRProp>());
						for(int i = 0 ; i < CRPlayer.mInstance.m_STProps.Length  ; i++)
						{
							
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve)
							{						
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									valveFlag = false; 
									
                                    //检查玩家容器中是否包含损失的武器
                                    for (int j = 0; j < playerWeapons.Count; j++)
                                    {
                                        if (throwWeaponName.Equals(playerWeapons[j].weaponName))
                                        {
                                            oldWeapon = playerWeapons[j];
                                        }//if end
                                    }
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons [0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
						
					}			
				}
			}
		}
	}
}
