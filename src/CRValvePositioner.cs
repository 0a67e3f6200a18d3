/*
 * Holds only a door ID field; its Start and Update do nothing.
 */
using UnityEngine;

public class CRValvePositioner : MonoBehaviour {

    public CRDoorID m_DoorID;
    void Start () 
    {
	
	}

    void Update()
    {

    }
}
