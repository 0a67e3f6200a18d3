// Stand-in for the in-app billing plug-in behind the store, not the plug-in itself: there is no
// store account here, so a purchase is answered, a second after it is asked, as not paid. Only a
// test's own call to AnswerPaid makes it answer paid.
using System;
using System.Collections;
using UnityEngine;

public class BillingManager : MonoBehaviour
{
	public static event Action<string> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;

	private static BillingManager mInstance;
	private static bool mAnswerPaid;

	void Awake()
	{
		mInstance = this;
		mAnswerPaid = false;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	/// <summary>For tests only: the purchases of this scene are answered paid.</summary>
	public static void AnswerPaid()
	{
		mAnswerPaid = true;
	}

	public static void purchaseProduct(string productId)
	{
		mInstance.StartCoroutine(mInstance.Answer(productId));
	}

	IEnumerator Answer(string productId)
	{
		yield return new WaitForSeconds(1f);
		if (mAnswerPaid)
		{
			if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(productId);
		}
		else if (purchaseFailedEvent != null)
		{
			purchaseFailedEvent(productId + " not paid, no store account here");
		}
	}
}
