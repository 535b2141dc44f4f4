// Stand-ins for the ad, analytics, push and billing plug-ins (AdMob, Chartboost, StartApp, Unity Ads,
// Google Analytics, OneSignal, StoreKit). Each logs what a player would see; an ad request that gets
// an ad raises the event the code listens for. The store answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AdMobBanner { SmartBanner }
public enum AdMobLocation { BottomCenter }

public static class AdMob
{
	public static Action interstitialReceivedAdEvent;
	public static void setTestDevices(string[] devices) { }
	public static void createBanner(string iosId, string androidId, AdMobBanner type, AdMobLocation location) => Debug.Log("[ad] AdMob banner " + type + " at " + location);
	public static void hideBanner(bool hide) => Debug.Log("[ad] AdMob banner hidden");
	public static void destroyBanner() => Debug.Log("[ad] AdMob banner destroyed");
	/// <summary>
	/// Raises the received event at once inside the call, while the plug-in's request completes
	/// later over the network, so listeners run before this returns.
	/// </summary>
	public static void requestInterstital(string androidId, string iosId)
	{
		Debug.Log("[ad] AdMob interstitial received");
		interstitialReceivedAdEvent?.Invoke();
	}
	public static void displayInterstital() => Debug.Log("[ad] AdMob interstitial shown");
}

/// <summary>showInterstitial with none cached caches one and raises didCacheInterstitialEvent.</summary>
public static class Chartboost
{
	public static Action<string> didCacheInterstitialEvent;
	static bool cached, caching;
	public static void init(string appId, string signature, string iosAppId, string iosSignature, bool shouldRequestInterstitials) { }
	public static void showInterstitial(string location)
	{
		if (!cached && !caching)
		{
			cached = caching = true;
			Debug.Log("[ad] Chartboost interstitial cached");
			didCacheInterstitialEvent?.Invoke(location);
			caching = false;
		}
		else if (cached)
		{
			cached = false;
			Debug.Log("[ad] Chartboost interstitial shown");
		}
	}
	internal static void Reset()
	{
		cached = caching = false;
		didCacheInterstitialEvent = null;
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public interface AdEventListener
		{
			void onReceiveAd();
			void onFailedToReceiveAd();
		}
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }
		public static void addBanner(BannerType type, BannerPosition position) => Debug.Log("[ad] StartApp banner " + type + " at " + position);
		public static void loadAd(AdEventListener listener)
		{
			Debug.Log("[ad] StartApp interstitial received");
			listener.onReceiveAd();
		}
		public static void showAd() => Debug.Log("[ad] StartApp interstitial shown");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>
		/// Always true here, whereas Unity Ads reports ready only once an ad has loaded.
		/// </summary>
		public static bool isReady() => true;
		public static void Show() => Debug.Log("[ad] Unity ad shown");
	}
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	void Awake() { instance = this; }
	public void LogScreen(string title) => Debug.Log("[analytics] screen: " + title);
}

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler, bool autoRegister) => Debug.Log("[push] registered " + appId);
}

public static class StoreKitManager
{
	public static Action<string> purchaseSuccessfulEvent, purchaseFailedEvent;
}

public static class StoreKitBinding
{
	/// <summary>No store is reachable here: unpaid, unless a test sets it.</summary>
	public static bool paid;
	public static void purchaseProduct(string productId, int quantity)
	{
		Debug.Log("[store] buying " + productId);
		if (paid)
			StoreKitManager.purchaseSuccessfulEvent?.Invoke(productId);
		else
			StoreKitManager.purchaseFailedEvent?.Invoke("payment not made");
	}
}
