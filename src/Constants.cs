using UnityEngine;

/// <summary>
/// Keys, object names and ad ids that the scripts share, each equal to the literal used elsewhere
/// for the same thing. The ad ids are placeholders.
/// </summary>
public static class Constants
{
	public static string showAds = "showAds";
	public static string playingCampaign = "playingCampaign";
	public static string playingWanted = "playingWanted";
	public static string playingChallenge = "playingChallenge";
	public static string campaignsCleared = "campaignsCleared";
	public static string wantedCleared = "wantedCleared";
	public static string challengeCleared = "challengeCleared";
	public static string mainMenuHandler = "mainMenuHandler";
	public static string gamePlayHandlers = "gamePlayHandlers";
	public static string Admobhandler = "AdsHandlerParse";
	public static string Player = "Player";
	public static string BannerAdIDForAndroid = "ADMOB_BANNER_ID_ANDROID";
	public static string BannerAdIDForIOS = "ADMOB_BANNER_ID_IOS";
	public static string InterAdIDForAndroid = "ADMOB_INTERSTITIAL_ID_ANDROID";
	public static string InterAdIDForIOS = "ADMOB_INTERSTITIAL_ID_IOS";
	public static string adsFreeProductID = "ADS_FREE_PRODUCT_ID";

	// Set by descriptionManager and resourcemanager for the level being played.
	public static string targetName = string.Empty;
	public static bool bulletChallange;
}
