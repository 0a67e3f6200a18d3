/*
 * Plays body and right-hand animations for a player model from actionState, which nothing here
 * sets, and spawns arrows for bow attacks. Start looks up child objects by fixed paths, so those
 * paths must exist under this object. Each state starts a clip only when its clips are not already
 * playing, so a state held across frames does not restart animations.
 */
using UnityEngine;

public class CRMillorPlayerAnimationControl : MonoBehaviour {
	
	CRPlayerInfo crPlayerInfo;
	Animation bodyAnimation;
	Animation handAnimation;
	
	public playerActionState actionState;
	
	CRMillorPlayerWeaponSelect millorPlayerWeaponSelect;
	
	public GameObject arrow;
	Transform firePoint;

	int roll;
	// Use this for initialization
	void Start () {
		bodyAnimation = transform.Find("Capsule/handother").GetComponent<Animation>();
		bodyAnimation["Idle_yotate"].speed = 0.7f;
		
		handAnimation = transform.Find("Capsule/handother/handright").GetComponent<Animation>();
		millorPlayerWeaponSelect = GetComponent<CRMillorPlayerWeaponSelect>();
		crPlayerInfo = GetComponent<CRPlayerInfo>();
		firePoint = transform.Find("Capsule/handother/handright/bow/firePoint");
		
	}

	
	void Update(){	
		if(actionState == playerActionState.idle){
			if (!bodyAnimation.IsPlaying("Idle") && !bodyAnimation.IsPlaying("Idle_yotate")) {
				// Integer Random.Range excludes 50 and gives 0 to 49. Only 0 plays Idle_yotate, a
				// 1 in 50 chance each time idle playback ends.
				roll = Random.Range(0,50);
				if (roll >0)
				{
					
				bodyAnimation.Play("Idle");
					
				}else
					bodyAnimation.Play("Idle_yotate");
			}
		}
		if(actionState == playerActionState.walk){
			if (!bodyAnimation.IsPlaying("Walk") && !bodyAnimation.IsPlaying("Walk_obscene")) {
				if (crPlayerInfo.mTeam == CRTeamType.Robber){
					// Robbers get Walk_obscene only on a roll of 0 out of 0 to 9, one time in ten,
					// while cops always get Walk.
					roll = Random.Range(0,10);
					if (roll >0)
				{
					bodyAnimation.Play("Walk");
				}
				else
					bodyAnimation.Play("Walk_obscene");
				}
				if (crPlayerInfo.mTeam ==CRTeamType.Cop){
					bodyAnimation.Play("Walk");
				}
			}
		}
		if (actionState == playerActionState.idleattack){
			
			if (!bodyAnimation.IsPlaying("Idle")) {
				bodyAnimation.Play("Idle");
			}
	

							
			if (millorPlayerWeaponSelect.weaponSelectName.Equals("hand")) {
				if (!handAnimation.IsPlaying("Attack")) {
					handAnimation.Play("Attack");
				}
			} else if (millorPlayerWeaponSelect.weaponSelectName.Equals("bow")) {
				if (!handAnimation.IsPlaying("BowAttack")) {
					// An arrow spawns only when BowAttack starts, so a held attack fires once per
					// clip, and each arrow is removed after half a second.
					handAnimation.Play("BowAttack");
					GameObject instantiatedArrow;
					instantiatedArrow = Instantiate(arrow,firePoint.position, firePoint.rotation) as GameObject;
					instantiatedArrow.rigidbody.velocity = transform.TransformDirection(new Vector3(0,0,160));
					Destroy(instantiatedArrow,0.5f);
				}
			} else {
				if (!handAnimation.IsPlaying("Attack_1")) {
					handAnimation.Play("Attack_1");
				}
			}
			
			
		}
		
		if(actionState == playerActionState.walkattack){
			
			if (!bodyAnimation.IsPlaying("Walk")) {
				bodyAnimation.Play("Walk");
			}
			
			if (millorPlayerWeaponSelect.weaponSelectName.Equals("hand")) {
				if (!handAnimation.IsPlaying("Attack")) {
					handAnimation.Play("Attack");
				}
			} else if (millorPlayerWeaponSelect.weaponSelectName.Equals("bow")) {
				if (!handAnimation.IsPlaying("BowAttack")) {
					handAnimation.Play("BowAttack");
					GameObject instantiatedArrow;
					// Unlike the standing shot, the walking arrow is turned 90 degrees about Y and
					// flies at 20 rather than 160 along the player's forward axis.
					instantiatedArrow = Instantiate(arrow,firePoint.position, firePoint.rotation*Quaternion.Euler(new Vector3(0,-90,0))) as GameObject;
					instantiatedArrow.rigidbody.velocity = (transform.TransformDirection(new Vector3(0,0,20))) ;
					Destroy(instantiatedArrow,0.5f);
				}
			} else {
				if (!handAnimation.IsPlaying("Attack_1")) {
					handAnimation.Play("Attack_1");
				}
			}
			
		}
	}
}
