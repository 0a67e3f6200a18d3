/*
 * Two-state door that swings between the rotation it had at Awake and that rotation turned 90
 * degrees about its local Z axis. DoorOpen and DoorClose only change the state, and Update
 * reapplies the matching stored rotation every frame, so any other rotation applied to this
 * transform is overwritten.
 */
using UnityEngine;
using System.Collections;

public class CRDoor : MonoBehaviour
{
    public CRDoorState m_Doorstate;
    public CRDoorID m_DoorID;
    private Quaternion m_OpenRotation;
    private Quaternion m_CloseRotation;

    void Init()
    {
        m_Doorstate = CRDoorState.DoorClose;
        m_CloseRotation = transform.rotation;
        // Rotating and then restoring computes the open pose without leaving the door open.
        transform.Rotate(0, 0, 90, Space.Self);
        m_OpenRotation = transform.rotation;
        transform.rotation = m_CloseRotation;
    }
    void Awake()
    {
        Init();
    }

    public void DoorOpen()
    {
        Debug.Log("DoorOpen");
        if (m_Doorstate == CRDoorState.DoorClose)
        {
            m_Doorstate = CRDoorState.DoorOpen;
            transform.rotation = m_OpenRotation;
        }
    }

    public void DoorClose()
    {
        Debug.Log("DoorClose");
        if (m_Doorstate == CRDoorState.DoorOpen)
        {
            m_Doorstate = CRDoorState.DoorClose;
            transform.rotation = m_CloseRotation;
        }
    }

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (m_Doorstate == CRDoorState.DoorClose)
        {
            transform.rotation = m_CloseRotation;
        }
        else if (m_Doorstate == CRDoorState.DoorOpen)
        {
            transform.rotation = m_OpenRotation; 
        }
	}

    /// <summary>
    /// Waits whole seconds before closing; a door that is already closed stays unchanged.
    /// </summary>
    IEnumerator WaitForExcute(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        DoorClose();
    }
}
