/*
 * Fetches ad configuration rows from Parse for this app on Android, caches each row in PlayerPrefs
 * under its location, then shows ads for a location from that cache. Start polls the query task
 * each frame, copies the rows through save and calls showAds for "mainMenu". Interstitials are
 * requested in showAds and then displayed by the load handlers registered in OnEnable, or by
 * onReceiveAd for StartApp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;
using StartApp;

public class adsHandlerParse : MonoBehaviour , StartAppWrapper.AdEventListener{

	private string os;
	public string testDeviceID;
	private IEnumerable<ParseObject> results;

	private List<ParseObject> list;

	private string Location;
	private string NW1st;
	private string NW2nd;
	private string NW3rd;
	private string AdType;

	private string combination;

	private bool rowDownloaded;






		
	// Use this for initialization


	void OnEnable() {

		AdMob.interstitialReceivedAdEvent += admobInterReceiverd;   
		Chartboost.didCacheInterstitialEvent += cbInterReceived;

	}

	void OnDisable() {

		AdMob.interstitialReceivedAdEvent -= admobInterReceiverd;
		Chartboost.didCacheInterstitialEvent -= cbInterReceived;
	}



	void admobInterReceiverd(){
		AdMob.displayInterstital();
	}
	/// <summary>
	/// The location argument is ignored, and the interstitial is always shown for "None".
	/// </summary>
	void cbInterReceived(string loc){
		Chartboost.showInterstitial("None");
	}

	void Awake(){

		DontDestroyOnLoad(GameObject.Find("AdsHandlerParse"));
	}





	IEnumerator Start () {
		
		DontDestroyOnLoad(gameObject);
		print(Application.platform);



		list = new List<ParseObject>();



		os = "Android";
		

		var query = ParseObject.GetQuery("AdsConfiguration").WhereEqualTo("AppName", Application.productName).WhereEqualTo("OS", os);
		// On failure the exception is logged and list stays empty, so save writes nothing and
		// showAds uses any entry cached by an earlier run.
		var parallel = query.FindAsync().ContinueWith(t =>
			{


				if (!t.IsFaulted && !t.IsCanceled) {
					results = t.Result;
					foreach (var x in results) {
						list.Add (x);
					}
				} else if (t.IsFaulted) {

					Debug.Log (t.Exception);
				}
			});

		while (!parallel.IsCompleted) {
			yield return null;
		}
		save();

		showAds("mainMenu");


	}

	/// <summary>
	/// Rows with the same Location write to one key, so only the last of them is kept.
	/// </summary>
	void save(){

		foreach (var a in list) {

			Location = a["Location"].ToString();
			AdType = a["AdType"].ToString();
			NW1st = a["NW1st"].ToString();
			NW2nd = a["NW2nd"].ToString();
			NW3rd = a["NW3rd"].ToString();

			// For example, Location "mainMenu", AdType "Banner" and networks "Admob", "StartApp",
			// "ChartBoost" give "mainMenu,Banner,Admob,StartApp,ChartBoost".
			combination = Location + "," + AdType + "," + NW1st + "," + NW2nd + "," + NW3rd;

			print("Combination : " + combination);
		

			PlayerPrefs.SetString(Location,combination);

	

		}

		
	
	
	}


	public void showAds(string location){

		// Needs a cached entry with at least five fields for this location; without one nothing is shown.
		string combo = PlayerPrefs.GetString (location, string.Empty);

		string[] adsConfiguration = combo.Split (","[0]);
		if (adsConfiguration.Length < 5) {
			return;
		}

		// Field 0 is the location itself, and only the type and the first network decide what is
		// shown.
		string s_adType = adsConfiguration[1];
		string s_nw1st = adsConfiguration[2];
		string s_nw2nd = adsConfiguration[3];
		string s_nw3rd = adsConfiguration[4];	

		// Only "Banner" and "Inter" are handled. Any other type shows nothing, and an unknown
		// network just logs an empty line.
		switch(s_adType){

		case "Banner":

			switch(s_nw1st){

			case "StartApp":
				

				StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM); 
				print("startApp Case");
				break;
				

			case "Admob":
				
				AdMob.createBanner(Constants.BannerAdIDForIOS,
				                   Constants.BannerAdIDForAndroid,
				                   AdMobBanner.SmartBanner,
				                   AdMobLocation.BottomCenter);
				
				break;
				

			default:

				Debug.Log(string.Empty);
				break;

				
			}
			break;

		case "Inter":
			
			switch(s_nw1st){
				
			case "StartApp":

				// StartApp reports back through AdEventListener, so this handler's component is
				// passed and onReceiveAd shows the ad once it has loaded.
				adsHandlerParse adMgr =

				GameObject.Find ("AdsHandlerParse").GetComponent<adsHandlerParse> ();

				StartAppWrapper.loadAd(adMgr);
				print ("startApp Case");
				break;

				
				
			case "Admob":
					

				Debug.Log ("Show Ads ");

				// The ad appears later, when interstitialReceivedAdEvent calls
				// admobInterReceiverd.
				AdMob.requestInterstital ( Constants.InterAdIDForAndroid,
				                         Constants.InterAdIDForIOS);

				break;

			case "ChartBoost":
				

				Chartboost.showInterstitial("None");
					

				break;
				
			default:

				

				Debug.Log(string.Empty);
				break;
				
				
			}
			break;
		}

				

	}

	public void onReceiveAd(){

		StartAppWrapper.showAd ();
	}


	public void onFailedToReceiveAd() {
		
	}
		

	void AdSettings(){

			AdMob.setTestDevices (new string[] {
			    
			    "TEST_DEVICE_ID_1"
			    ,"TEST_DEVICE_ID_2"
			    ,"TEST_DEVICE_ID_3"
			    
			});

			Chartboost.init("CHARTBOOST_APP_ID", "CHARTBOOST_APP_SIGNATURE", "CHARTBOOST_APP_ID", "CHARTBOOST_APP_SIGNATURE", true);

	}




}
