/*
 * Forwards UIMenuDirector's fire, jump, tap and prop events into flags on CRInput while the
 * component is enabled.
 */
using UnityEngine;
using System.Collections;

public class CRUIEventInteract : MonoBehaviour {

	// Use this for initialization
    void OnEnable()
    {
        // Unsubscribed in OnDisable, so a disabled object receives no events and re-enabling does
        // not subscribe twice.
        UIMenuDirector.OnFire += OnFire;
        UIMenuDirector.OnJump += OnJump;
        UIMenuDirector.OnRightTap += OnRightTap;
        UIMenuDirector.OnProp += OnProp;
    }

	void Start () 
    {
	
	}

    void Update()
    {

    }

    void OnDisable()
    {
        UIMenuDirector.OnFire -= OnFire;
        UIMenuDirector.OnJump -= OnJump;
        UIMenuDirector.OnRightTap -= OnRightTap;
        UIMenuDirector.OnProp -= OnProp;
    }

    void OnFire()
    {
        CRInput.mInstance.m_bFire = true;
        // Fire also sets the joystick controller's flag, not just the input flag.
        CRJoyStickController.mInstance.fireFlag = true;
    }

    /// <summary>
    /// When run as coroutines, these clear their input flag after the given delay.
    /// </summary>
    IEnumerator waitForSetFire(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        CRInput.mInstance.m_bFire = false;
    }

    void OnJump()
    {
        CRInput.mInstance.m_bJump = true;
    }

    IEnumerator waitForSetJump(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        CRInput.mInstance.m_bJump = false;
    }

    void OnRightTap()
    {
        CRInput.mInstance.m_bUse = true;
    }

    IEnumerator waitForSetRightTap(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        CRInput.mInstance.m_bUse = false;
    }

    void OnProp(string PropIconName)
    {
        Debug.Log("iconName: " + PropIconName);
        CRInput.mInstance.m_bSwitch = true;
        CRInput.mInstance.m_PropIconName = PropIconName;
    }
}
