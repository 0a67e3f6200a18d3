/*
 * Mirrors a remote robber from the CRPlayerInfo on the same object. Each Update, while it applies,
 * copies hit points, weapon, life state, position, rotation and action from that info into the
 * local model, weapon selector and animation controller. Init caches those components and the
 * death sound child; the two switch helpers translate the info's enums into the names and states
 * the other components expect.
 */
using UnityEngine;

public class CRRobber : MonoBehaviour {
	
	// heart control
	private int m_Blood;
	private CRLifeState m_Lifestate;
	
	private CRPlayerInfo PlayerInfo;

	private CRMillorPlayerAnimationControl m_MillorPlayerAnimationCtrl;
	private CRMillorPlayerWeaponSelect m_MillorPlayerWeaponSelect;

	private AudioSource audioEnemyDie;

	void Awake()
	{
		Init();
	}
	
	void Init()
	{
		m_Blood = 100;
		m_Lifestate = CRLifeState.Live;
		m_MillorPlayerAnimationCtrl = GetComponent<CRMillorPlayerAnimationControl>();
		m_MillorPlayerWeaponSelect = GetComponent<CRMillorPlayerWeaponSelect>();

		// The death sound comes from the child at Audio/EnemyDieAudio under this object.
		audioEnemyDie = transform.Find("Audio/EnemyDieAudio").GetComponent<AudioSource>();
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once dead, this mirror stops reading the shared info until the player is alive again,
		// so the death sound plays only once.
		if (m_Lifestate == CRLifeState.Live || GetComponent<CRPlayerInfo>().mStatus == CRSurvivalStatus.Alive)
		{
			readFromPlayerInfo();
		}
	}

    void readFromPlayerInfo()
    {
		this.PlayerInfo		= GetComponent<CRPlayerInfo>();
		m_Blood				= this.PlayerInfo.mHp;

		setWeaponType ();
        
		if (this.PlayerInfo.mStatus == CRSurvivalStatus.Alive)
        {
            m_Lifestate = CRLifeState.Live;
        }
        else if (this.PlayerInfo.mStatus == CRSurvivalStatus.Dead)
        {
            m_Lifestate = CRLifeState.Died;

            // Plays in the same frame the state turns Died; Update then skips further reads until
            // the respawn.
            audioEnemyDie.Play();
        }

        // Position and rotation are applied on every read, including the one that turns the state
        // Died, so the body stays where the info placed it until reads resume.
        transform.position = this.PlayerInfo.mPosition;
        transform.rotation = this.PlayerInfo.mBodyRotation;

		//robber state
		setActionStatus ();
    }

	/// <summary>
	/// Returns the hit points from the last read, or 100 set in Init before any read.
	/// </summary>
	public int getRobberBlood()
	{
		return m_Blood;
	}

	void setActionStatus()
	{
		// Action values without a case leave the previous animation state in place.
		switch(this.PlayerInfo.mActionStatus)
        {
            case CRActionStatus.Idle:
				m_MillorPlayerAnimationCtrl.actionState = playerActionState.idle;
            break;

            case CRActionStatus.Walk:
				m_MillorPlayerAnimationCtrl.actionState = playerActionState.walk;
            break;
            
            case CRActionStatus.IdleAttack:
				m_MillorPlayerAnimationCtrl.actionState = playerActionState.idleattack;
            break;

            case CRActionStatus.WalkAttack:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.walkattack;
            break;

			case CRActionStatus.Jump:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.jump;
			break;

			case CRActionStatus.Onladder:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.onladder;
			break;
		}
	}

	void setWeaponType()
	{
		// Maps the held item to the selector's name string, e.g. Sword gives sword; a value
		// without a case keeps the previous name.
		switch(this.PlayerInfo.mWeaponType)
		{
			case CRHandheldStatus.Hand:
				m_MillorPlayerWeaponSelect.weaponSelectName = "hand";
				break;
			case CRHandheldStatus.Sword:
				m_MillorPlayerWeaponSelect.weaponSelectName = "sword";
				break;
			case CRHandheldStatus.Bow:
				m_MillorPlayerWeaponSelect.weaponSelectName = "bow";
				break;
			case CRHandheldStatus.Club:
				m_MillorPlayerWeaponSelect.weaponSelectName = "club";
				break;
			case CRHandheldStatus.Ladder:
				m_MillorPlayerWeaponSelect.weaponSelectName = "ladder";
				break;
			case CRHandheldStatus.Valve:
				m_MillorPlayerWeaponSelect.weaponSelectName = "valve";
				break;

		}
	}
}
