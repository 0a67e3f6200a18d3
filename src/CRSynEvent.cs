/*
 * Gameplay scripts call a Gen method on the single instance, and that method raises the matching
 * static event with the id or prop it was given. Each Gen method checks the event for null first,
 * because raising an event that has no handlers would throw.
 */
using UnityEngine;

/// <summary>
/// World actions of the round (valves, ladders, prop boxes, props) raised by gameplay scripts and
/// handled by CRMultiplayerManager, which relays them to the server.
/// </summary>
public class CRSynEvent : MonoBehaviour
{
	/// <summary>
	/// OnDestroy clears this only while it still points to this object, so destroying an older copy
	/// leaves a newer one in place.
	/// </summary>
	public static CRSynEvent mInstance;

	public delegate void ValveEnableEventHandler(CRValveID vId);
	public delegate void ValveKnockEventHandler(CRValveID vId);
	public delegate void LadderEnableEventHandler(CRLadderID lId);
	public delegate void PropBoxOpenEventHandler(CRPropBoxID pbId);
	public delegate void PropCreateEventHandler(CRProp prop);
	public delegate void PropDestroyEventHandler(CRProp prop);

	/// <summary>
	/// These events are static, so a handler stays subscribed whether or not an instance exists,
	/// until it removes itself.
	/// </summary>
	public static event ValveEnableEventHandler OnValveEnable;
	public static event ValveKnockEventHandler OnValveKnock;
	public static event LadderEnableEventHandler OnLadderEnable;
	public static event PropBoxOpenEventHandler OnPropBoxOpen;
	public static event PropCreateEventHandler OnPropCreate;
	public static event PropDestroyEventHandler OnPropDestroy;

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

	public void GenValveEnableEvent(CRValveID vId)
	{
		if (OnValveEnable != null) {
			OnValveEnable(vId);
		}
	}

	public void GenValveKnockEvent(CRValveID vId)
	{
		if (OnValveKnock != null) {
			OnValveKnock(vId);
		}
	}

	public void GenLadderEnableEvent(CRLadderID lId)
	{
		if (OnLadderEnable != null) {
			OnLadderEnable(lId);
		}
	}

	public void GenProbBoxOpenEvent(CRPropBoxID pbId)
	{
		if (OnPropBoxOpen != null) {
			OnPropBoxOpen(pbId);
		}
	}

	/// <summary>
	/// A prop is passed as the CRProp object itself, not as an id.
	/// </summary>
	public void GenPropCreateEvent(CRProp prop)
	{
		if (OnPropCreate != null) {
			OnPropCreate(prop);
		}
	}

	public void GenPropDestroyEvent(CRProp prop)
	{
		if (OnPropDestroy != null) {
			OnPropDestroy(prop);
		}
	}
}
