using System;
using UnityEngine;


public class CRJoyStickController : MonoBehaviour {
	
	private float moveSpeed = 3f;
	public float climbSpeed = 1f;
	public static CRJoyStickController mInstance;
	Vector3 lateralMove = Vector3.zero;
	Vector3 forwardMove = Vector3.zero;
	Vector3 ladderMovement = Vector3.zero;
	public float fireRate = 1.0f;
	
	private CharacterController charactercontroller;
	
	private int ctrlBulletNum ;
	
	private AudioSource walksound;
	
	private Vector3 movement = Vector3.zero;
	
	private bool movementflag = false;
	
	private CRLadderPlayer ladderPlayer = null;
	
	private GameObject mainCamera;
	
	public playerActionState actionState = playerActionState.idle;

	public bool fireFlag = false;

	private CRPlayerType m_PlayerType = CRPlayerType.None;
	
	public void Awake(){
		mInstance = this;
	}
	
	// Use this for initialization
	void Start () {
		charactercontroller = GetComponent<CharacterController>();
		ladderPlayer = GetComponent<CRLadderPlayer>();
		mainCamera = GameObject.FindWithTag("MainCamera");
	}
	
	void OnDestroy() {
		if (mInstance == this) {
			mInstance = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Outside the game state or while dead, no input is read and actionState keeps its last
		// value.
		if (CRGame.mInstance.m_Gamestate != CRGameState.InGame) {
			return ;
		}
		if (CRPlayer.mInstance.getLifeState() == CRLifeState.Died) {
			return ;
		}
		VCAnalogJoystickBase joystick = VCAnalogJoystickBase.GetInstance("stick"); 
		if (joystick != null) { 
			
			// The stick direction is normalized, then scaled by the larger absolute axis. For
			// example, AxisX 0.2 and AxisY -0.8 give a length of moveSpeed*0.8.
			movement = transform.TransformDirection(new Vector3(joystick.AxisX,0,joystick.AxisY)); 
			movement.Normalize(); 
			Vector2 axisPress = new Vector2(Mathf.Abs(joystick.AxisX),Mathf.Abs(joystick.AxisY));
			
			if (!ladderPlayer.latchedToLadder){
				// Cops move 1.3 times faster, so the base 3 becomes 3.9. The role is read here, as
				// the server pick sets it after Start.
				m_PlayerType = GetComponent<CRPlayer>().m_Playertype;
				float speed = (m_PlayerType == CRPlayerType.PlayerCop) ? moveSpeed * 1.3f : moveSpeed;
				if (axisPress.y > axisPress.x) {
					movement *= (speed*axisPress.y); 
					actionState = playerActionState.walk;
				} else {
					movement *= (speed*axisPress.x);
					actionState = playerActionState.walk;
				}
				if (axisPress.y > axisPress.x && fireFlag) {
					actionState = playerActionState.walkattack;
				} 
				if (axisPress.y <= axisPress.x && fireFlag) {
					actionState = playerActionState.walkattack;
				}
				// The Jump button raises CRInput.m_bJump (through CRUIEventInteract).
				if (CRInput.mInstance.m_bJump && charactercontroller.isGrounded)
				{
					
					movement += (new Vector3(0, 12, 0));
					actionState = playerActionState.jump;
				}
				
			}else{
				actionState = playerActionState.onladder;
				Vector3 climbDir = ladderPlayer.climbDirection.normalized;
				climbDir *= axisPress.y;
				// Climb speed is the absolute vertical axis, and its sign follows the raw AxisY.
				climbDir *= ((joystick.AxisY > 0) ? 1 : -1);
				
				// The up axis only climbs: pushed forward as well, the climber went through the
				// ladder before its top.
				lateralMove = new Vector3(axisPress.x, 0, 0);
				
				lateralMove = transform.TransformDirection(lateralMove);
				ladderMovement = (climbDir + lateralMove);
				ladderMovement *= climbSpeed * Time.deltaTime;
			}
			

			// Near-zero input overrides any walk or ladder state with idle, or idleattack while
			// firing.
			if (axisPress.y <= 0.0001f && axisPress.x <= 0.0001f) {
				actionState = playerActionState.idle;
			}
			if (axisPress.y <= 0.0001f && axisPress.x <= 0.0001f && fireFlag) {
				actionState = playerActionState.idleattack;
			}
			
			// Gravity is added only when airborne and off a ladder. movement is rebuilt each
			// frame, so it never accumulates.
			if (!charactercontroller.isGrounded && !ladderPlayer.latchedToLadder){
				movement += Physics.gravity ;
			}
			
			movement *= Time.deltaTime;
			// Off the ladder the player moves in every state, so a jump rises and gravity brings
			// the player down.
			if (actionState != playerActionState.onladder) {
				charactercontroller.Move (movement); 
			}
			if (actionState == playerActionState.onladder) {
				charactercontroller.Move(ladderMovement);
			}
			// Cleared every processed frame, so fire and jump input must set them again each frame
			// to keep the attack states.
			fireFlag = false;
			CRInput.mInstance.m_bJump = false;
		}
	}
	

}
