using UnityEngine;

public class CRProp : MonoBehaviour {

    public CRPropType		m_Proptype;
    public CRPropState		m_Propstate;
	
	public int				m_DynamicIndex;
	// Use this for initialization
	void Init () {
	
	}
	
	void Awake () {
		Init();
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (CRGame.mInstance.m_Gamestate == CRGameState.InGame) {
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		// The state check stops a second trigger from counting the same prop twice; a dropped prop
		// (PropInGround) lies in the field too.
		if ((m_Propstate == CRPropState.PropInField || m_Propstate == CRPropState.PropInGround) && other.gameObject.tag == "Player") {
			m_Propstate = CRPropState.PropInPlayer;
			
			int nPropType = (int)m_Proptype;
			// The prop type's integer value indexes m_STProps, so the enum order must match that
			// array.
			other.gameObject.GetComponent<CRPlayer> ().m_STProps[nPropType].PropNum ++;
			
			CRSynEvent.mInstance.GenPropDestroyEvent(this);
			Debug.Log ("RSynEvent.mInstance.GenPropDestroyEvent(this)");
			
		}
	}
}
