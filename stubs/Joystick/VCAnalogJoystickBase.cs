// Stand-in for the on-screen analog joystick plug-in, not the plug-in itself: a joystick found by
// its name whose axes the host sets.
using System.Collections.Generic;
using UnityEngine;

public class VCAnalogJoystickBase : MonoBehaviour
{
	private static readonly List<VCAnalogJoystickBase> sInstances = new List<VCAnalogJoystickBase>();

	public string vcName = "stick";
	public float AxisX;
	public float AxisY;

	void Awake()
	{
		sInstances.Add(this);
	}

	void OnDestroy()
	{
		sInstances.Remove(this);
	}

	/// <summary>The joystick named vcName, or null when there is none.</summary>
	public static VCAnalogJoystickBase GetInstance(string vcName)
	{
		return sInstances.Find(j => j.vcName == vcName);
	}
}
