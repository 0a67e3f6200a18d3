using UnityEngine;

/// <summary>
/// Mirrors the store's purchase status into this object's UILabel every frame.
/// </summary>
public class PuchaseStausLabel : MonoBehaviour {
	private float fTime=0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Success or failure stays on screen for about six seconds. Then the status resets to Nil
		// and the label turns white again, since Failed made it red.
		if(UIStoreDirector.mInstance.purchaseStaus == UIStoreDirector.PurchaseStaus.Failed || UIStoreDirector.mInstance.purchaseStaus == UIStoreDirector.PurchaseStaus.Successful){
        	fTime =fTime + Time.deltaTime;
			if(fTime> 6){
			UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Nil;
			fTime=0;
            gameObject.GetComponent<UILabel>().color = Color.white;
			}
		}
		
		switch(UIStoreDirector.mInstance.purchaseStaus){
		case UIStoreDirector.PurchaseStaus.Processing:
			gameObject.GetComponent<UILabel>().text = "Purchase processing...";
			// A purchase started while the last answer is still shown gets its own six seconds and
			// a white label.
			fTime=0;
            gameObject.GetComponent<UILabel>().color = Color.white;
			break;
		case UIStoreDirector.PurchaseStaus.Successful:
			gameObject.GetComponent<UILabel>().text = "Purchase successful!";
			break;
		case UIStoreDirector.PurchaseStaus.Failed:
			gameObject.GetComponent<UILabel>().text = "Purchase failed : "+UIStoreDirector.mInstance.purchaseError;
            gameObject.GetComponent<UILabel>().color = Color.red;
			break;
		case UIStoreDirector.PurchaseStaus.Nil:
			gameObject.GetComponent<UILabel>().text = string.Empty;
			break;	
		default:
			break;	
		}
	}
}
