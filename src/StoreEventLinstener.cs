using UnityEngine;

/// <summary>
/// Listens to the billing plug-in's answers and puts them into UIStoreDirector's purchase status;
/// a paid purchase plays one of the coin sound clips assigned in the inspector.
/// </summary>
public class StoreEventLinstener : MonoBehaviour {
	
	public AudioClip[] 	coinClips;

	void OnEnable()
	{
		BillingManager.purchaseSuccessfulEvent += PurchaseSuccessful;
		BillingManager.purchaseFailedEvent += PurchaseFailed;
	}

	void OnDisable()
	{
		BillingManager.purchaseSuccessfulEvent -= PurchaseSuccessful;
		BillingManager.purchaseFailedEvent -= PurchaseFailed;
	}

	void PurchaseSuccessful(string productId)
	{
		UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Successful;
		audio.PlayOneShot(coinClips[Random.Range(0, coinClips.Length)]);
	}

	void PurchaseFailed(string error)
	{
		UIStoreDirector.mInstance.purchaseError = error;
		UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Failed;
	}
}
