/*
 * On Escape, hides the main menu, shows the exit dialogue and logs the screen to Google Analytics.
 * It also starts a coroutine that waits frame by frame until a Unity ad is ready and then shows
 * it.
 */
using UnityEngine;
using System.Collections;

public class escHandler : MonoBehaviour {

	gameManager menu;
	// Use this for initialization
	void Start () {

		menu = GameObject.Find("mainMenuHandler").GetComponent<gameManager>();

	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape)) {

			StartCoroutine (ShowAdWhenReady ());
			menu.mainMenuPanel.SetActive (false);
			menu.exitDialougePanel.SetActive (true);

						GoogleAnalytics.instance.LogScreen ("Exit button clicked");

				}


	}

	IEnumerator ShowAdWhenReady() {
		while (!UnityEngine.Advertisements.Advertisement.isReady()) 
			yield return null;
		
		UnityEngine.Advertisements.Advertisement.Show();
	}





}
