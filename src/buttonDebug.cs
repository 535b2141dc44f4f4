using UnityEngine;

public class buttonDebug : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes the AdMob banner and stores showAds as 0 so ads stay off.
	/// </summary>
	void OnClick(){

		if(name == "testAdButton"){
			AdMob.hideBanner(true);
			AdMob.destroyBanner();
			PlayerPrefs.SetInt(Constants.showAds,0);
			GameObject.Find("adsFreeBtn").SetActive(false);

		}


	}
}
