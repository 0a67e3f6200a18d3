using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The local player of the cops-and-robbers round ("ExampleCharacter"): role, health, life state
/// and carried props. Each frame it writes its state into the CRPlayerInfo on the same object,
/// which CRMultiplayerManager sends to the other devices.
/// </summary>
public class CRPlayer : MonoBehaviour
{
	public static CRPlayer mInstance;

	public CRPlayerType m_Playertype;

	/// <summary>
	/// One slot per CRPropType, at the index of its int value. PropIconName is the weapon name.
	/// </summary>
	public CRSTProp[] m_STProps = new CRSTProp[] {
		new CRSTProp { proptype = CRPropType.PropClub, PropIconName = "club" },
		new CRSTProp { proptype = CRPropType.PropSword, PropIconName = "sword" },
		new CRSTProp { proptype = CRPropType.PropBow, PropIconName = "bow" },
		new CRSTProp { proptype = CRPropType.PropLadder, PropIconName = "ladder" },
		new CRSTProp { proptype = CRPropType.PropValve, PropIconName = "valve" },
		new CRSTProp { proptype = CRPropType.PropHand, PropIconName = "hand" },
	};

	/// <summary>
	/// The HUD's prop slots: the carried props (PropNum above 0), in the order of m_STProps.
	/// </summary>
	public List<CRSTProp> m_Propslist = new List<CRSTProp>();

	private int m_Blood = 100;
	private CRLifeState m_Lifestate = CRLifeState.Live;
	private CRPlayerInfo m_PlayerInfo;
	private CRJoyStickController m_JoyStick;
	private CRWeaponManager m_WeaponManager;

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		m_PlayerInfo = GetComponent<CRPlayerInfo>();
		m_JoyStick = GetComponent<CRJoyStickController>();
		m_WeaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<CRWeaponManager>();
	}

	void OnDestroy()
	{
		if (mInstance == this) {
			mInstance = null;
		}
	}

	void Update()
	{
		m_Propslist.Clear();
		foreach (CRSTProp p in m_STProps) {
			if (p.PropNum > 0) {
				m_Propslist.Add(p);
			}
		}

		m_PlayerInfo.mPosition = transform.position;
		m_PlayerInfo.mBodyRotation = transform.rotation;
		m_PlayerInfo.mActionStatus = (CRActionStatus)m_JoyStick.actionState;
		if (m_WeaponManager.SelectedWeapon != null) {
			m_PlayerInfo.mWeaponType = (CRHandheldStatus)Enum.Parse(typeof(CRHandheldStatus), m_WeaponManager.SelectedWeapon.weaponName, true);
		}
		m_PlayerInfo.mHp = m_Blood;
		m_PlayerInfo.mStatus = m_Lifestate == CRLifeState.Died ? CRSurvivalStatus.Dead : CRSurvivalStatus.Alive;
	}

	public int getBlood()
	{
		return m_Blood;
	}

	public void setBlood(int blood)
	{
		m_Blood = blood;
	}

	public CRLifeState getLifeState()
	{
		return m_Lifestate;
	}

	/// <summary>
	/// A change of life state is told to the weapon manager and the weapon in hand (PlayerDie,
	/// PlayerRebirth), which then stop or resume attacks and switches.
	/// </summary>
	public void setLifeState(CRLifeState lifeState)
	{
		if (lifeState != m_Lifestate) {
			BroadcastMessage(lifeState == CRLifeState.Died ? "PlayerDie" : "PlayerRebirth", null, SendMessageOptions.DontRequireReceiver);
		}
		m_Lifestate = lifeState;
	}

	/// <summary>
	/// Called by CRMultiplayerManager once the role is set. The slots are laid out once, in
	/// m_STProps, and the player keeps what it carries, so there is nothing to set up.
	/// </summary>
	public void InitProp()
	{
	}

	/// <summary>
	/// Received from another player's weapon: "&lt;senderId&gt;@&lt;damage&gt;". Health goes down
	/// by the damage; at 0 the player dies and the YouDie panel shows.
	/// </summary>
	void DamageToPlayerStrOnline(string param)
	{
		if (m_Lifestate == CRLifeState.Died) {
			return;
		}
		m_Blood -= int.Parse(param.Split('@')[1], CultureInfo.InvariantCulture);
		if (m_Blood <= 0) {
			m_Blood = 0;
			setLifeState(CRLifeState.Died);
			UIMenuDirectorExt.mInstance.CRGameOverEvent(2);
		}
	}
}
