using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton queue of the pop-up messages that UIPopMessagePrefab shows. The two lists are kept
/// in step: a text and its type share an index, and the oldest comes first.
/// </summary>
public class UIPopMessageDirector : MonoBehaviour
{
	public static UIPopMessageDirector mInstance;

	public List<string> mPopMessageList = new List<string>();
	public List<GrowthPrometType> mPopMessageTypeList = new List<GrowthPrometType>();

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}
}
