using UnityEngine;

/// <summary>
/// Singleton controller for the store scene; holds the state of the current purchase for
/// PuchaseStausLabel.
/// </summary>
public class UIStoreDirector : MonoBehaviour
{
	public enum PurchaseStaus
	{
		Nil,
		Processing,
		Successful,
		Failed,
	}

	public static UIStoreDirector mInstance;

	public PurchaseStaus purchaseStaus = PurchaseStaus.Nil;
	/// <summary>Why the last purchase failed, shown while purchaseStaus is Failed.</summary>
	public string purchaseError = string.Empty;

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

	/// <summary>
	/// Asks the billing plug-in for the item; StoreEventLinstener takes its answer.
	/// </summary>
	public void PurchaseItem(UIButtonEventKit.ButtonName item)
	{
		BillingManager.purchaseProduct(item.ToString());
	}
}
