using UnityEngine;

/// <summary>
/// Buys the ads-free version through the store. When paid, ads go off as the test ad button turns
/// them off; a refused payment changes nothing.
/// </summary>
public class purchasesHandler : MonoBehaviour {

	void Start () {

		StoreKitManager.purchaseSuccessfulEvent += purchased;
		StoreKitManager.purchaseFailedEvent += purchaseFailed;
	}

	void OnDestroy () {

		StoreKitManager.purchaseSuccessfulEvent -= purchased;
		StoreKitManager.purchaseFailedEvent -= purchaseFailed;
	}

	public void purchaseAdsFreeVersion(){

		StoreKitBinding.purchaseProduct(Constants.adsFreeProductID, 1);
	}

	void purchased(string productId){

		AdMob.hideBanner(true);
		AdMob.destroyBanner();
		PlayerPrefs.SetInt(Constants.showAds, 0);
		GameObject.Find("adsFreeBtn").SetActive(false);
	}

	void purchaseFailed(string error){

		Debug.Log("Purchase failed : " + error);
	}
}
