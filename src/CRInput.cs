/*
 * Holds the shared input flags and prop icon name on a single shared instance; Awake clears them
 * and OnDestroy releases the instance only if it is still this one.
 */
using UnityEngine;

public class CRInput : MonoBehaviour {

	public static CRInput mInstance = null;

	// Use this for initialization
	void Awake () 
	{
		mInstance = this;

		m_bFire				= false;
		m_bJump				= false;
		m_bUse				= false;
		
		m_bSwitch			= false;
		
		m_PropIconName		= string.Empty;
	}
	
	void Start () {
	
	}

	void OnDestroy() {
        if (mInstance == this) {
            mInstance = null;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public	bool		m_bFire;
	public	bool		m_bJump;
	public	bool		m_bUse;
	
	public 	bool		m_bSwitch;
	
	public	string		m_PropIconName;
}
