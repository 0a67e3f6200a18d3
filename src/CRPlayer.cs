using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The local player of the cops-and-robbers round ("ExampleCharacter"): role, health, life state
/// and carried props.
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
	/// The HUD's prop slots, in display order; the entries are the CRSTProp objects of m_STProps.
	/// </summary>
	public List<CRSTProp> m_Propslist = new List<CRSTProp>();

	private int m_Blood = 100;
	private CRLifeState m_Lifestate = CRLifeState.Live;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this) {
			mInstance = null;
		}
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

	public void setLiftState(CRLifeState lifeState)
	{
		m_Lifestate = lifeState;
	}

	/// <summary>
	/// Called by CRMultiplayerManager once the role is set.
	/// </summary>
	public void InitProp()
	{
	}

	/// <summary>
	/// Received from another player's weapon: "&lt;senderId&gt;@&lt;damage&gt;".
	/// </summary>
	void DamageToPlayerStrOnline(string param)
	{
	}
}
