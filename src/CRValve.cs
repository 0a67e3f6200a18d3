/*
 * Represents a valve that shows up or down by rotation and, when toggled, opens or closes the
 * doors sharing its door ID. Visibility is driven from outside through isVisible, which Update
 * mirrors into the mesh renderer each frame.
 */
using UnityEngine;

public class CRValve : MonoBehaviour {

    public CRDoorValveState m_Doorvalvestate;
    public CRDoorID m_DoorID;
    public CRValveID m_ValveID;
    private Quaternion m_UpRotation;
    private Quaternion m_DownRotation;
    public MeshRenderer myMeshRender;

    public bool isVisible; // there is another external control for this visibility
    public Transform m_ParentStatic; // this is for PropBox valve-- now it is outdated

    void Awake()
    {
        Init();
    }

    void Init()
    {
        // Both rotations are derived once: the current rotation counts as up, a 90-degree turn
        // about local X gives down, and the original rotation is then restored.
        m_Doorvalvestate = CRDoorValveState.DoorValveUp;
        m_UpRotation = transform.rotation;
        transform.Rotate(90.0f, 0.0f, 0.0f, Space.Self); 
        m_DownRotation = transform.rotation;
        transform.rotation = m_UpRotation;

        myMeshRender = gameObject.GetComponent<MeshRenderer>();
    }

	void Start () 
    {
	
	}

    void Update()
    {
        // The renderer is changed only when it differs from isVisible. On becoming visible, a set
        // m_ParentStatic also gets its prop marked in-wall and its collider disabled.
        if(isVisible && !myMeshRender.enabled)
        {
            myMeshRender.enabled = true;
            if (m_ParentStatic != null)
            {
                m_ParentStatic.GetComponent<CRProp>().m_Propstate = CRPropState.PropInWall;
                m_ParentStatic.GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (!isVisible && myMeshRender.enabled)
        {
            myMeshRender.enabled = false;
        }
        // Re-applied every frame, so an external change to m_Doorvalvestate shows on the next
        // frame without touching any door.
        UpdateValveState();
    }

    /// <summary>
    /// Toggles the valve. Going down opens, and going up closes, every door in CRGame.goDoors whose
    /// CRDoor has this valve's door ID. Any other state value is left as is.
    /// </summary>
    public void SetDoorValveState()
    {
        if (m_Doorvalvestate == CRDoorValveState.DoorValveUp)
        {
            m_Doorvalvestate = CRDoorValveState.DoorValveDown;
            for (int i = 0; i < CRGame.mInstance.goDoors.Length; ++i)
            {
                if (CRGame.mInstance.goDoors[i].GetComponent<CRDoor>().m_DoorID == m_DoorID)
                {
                    CRGame.mInstance.goDoors[i].GetComponent<CRDoor>().DoorOpen();
                }
            }
        }
        else if (m_Doorvalvestate == CRDoorValveState.DoorValveDown)
        {
            m_Doorvalvestate = CRDoorValveState.DoorValveUp;
            for (int i = 0; i < CRGame.mInstance.goDoors.Length; ++i)
            {
                if (CRGame.mInstance.goDoors[i].GetComponent<CRDoor>().m_DoorID == m_DoorID)
                {
                    CRGame.mInstance.goDoors[i].GetComponent<CRDoor>().DoorClose();
                }
            }
        }

        UpdateValveState();
    }

    private void UpdateValveState()
    {
        if(m_Doorvalvestate == CRDoorValveState.DoorValveUp)
        {
            transform.rotation = m_UpRotation;
        }
        else if(m_Doorvalvestate == CRDoorValveState.DoorValveDown)
        {
            transform.rotation = m_DownRotation;
        }
    }
}
