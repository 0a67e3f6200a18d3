using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton queue of the pop-up messages that UIPopMessagePrefab shows. The two lists are kept
/// in step: a text and its type share an index, and the oldest comes first. Each growth prompt is
/// queued and gets its own prefab, which takes the head of the queue in its Start and is removed
/// after its life time.
/// </summary>
public class UIPopMessageDirector : MonoBehaviour
{
	public static UIPopMessageDirector mInstance;

	public List<string> mPopMessageList = new List<string>();
	public List<GrowthPrometType> mPopMessageTypeList = new List<GrowthPrometType>();

	/// <summary>One prefab a kind, each with its UIPopMessagePrefab.messageTag (Coin, Exp, KillInfo).</summary>
	public GameObject[] messagePrefabs;

	void Awake()
	{
		mInstance = this;
	}

	void OnEnable()
	{
		GrowthManagerKit.OnGrowthPrompt += OnGrowthPrompt;
	}

	void OnDisable()
	{
		GrowthManagerKit.OnGrowthPrompt -= OnGrowthPrompt;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	/// <summary>A prompt gets the prefab of its kind, found by name; a killing prompt is the kill info.</summary>
	void OnGrowthPrompt(GrowthPrometType pType, int value, string text)
	{
		string kind = pType == GrowthPrometType.Killing ? UIPopMessagePrefab.MessageTag.KillInfo.ToString() : pType.ToString();
		foreach (GameObject prefab in messagePrefabs)
		{
			if (prefab.GetComponent<UIPopMessagePrefab>().messageTag.ToString() == kind)
			{
				mPopMessageList.Add(text);
				mPopMessageTypeList.Add(pType);
				GameObject go = Instantiate(prefab) as GameObject;
				go.transform.parent = transform;
				go.transform.localPosition = Vector3.zero;
				Destroy(go, go.GetComponent<UIPopMessagePrefab>().LIFE_CYCLE_TIME);
				return;
			}
		}
	}
}
