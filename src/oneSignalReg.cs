/*
 * Initialises OneSignal push notifications on start, with a handler whose body is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class oneSignalReg : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		OneSignal.Init("ONESIGNAL_APP_ID","GOOGLE_PROJECT_NUMBER",HandleNotification,true);
	}
	
   static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {

	}




}
