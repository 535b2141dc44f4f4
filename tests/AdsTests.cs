/*
 * Checks the ad layer through the `[ad]` lines the game prints. Each test starts the game to its
 * menu, then either clicks buttons or calls `showAds` on the AdsHandlerParse object. It searches
 * only the console output that step produced. Cached PlayerPrefs rows of the form location, type,
 * networks decide what a placement shows, so a test can overwrite one to pick a case. The ads-free
 * state is reached either through the test button or through a purchase whose outcome
 * `StoreKitBinding.paid` sets.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// `Lines` notes the output length before the call and cuts after it, so only what `showAds`
	/// printed comes back.
	/// </summary>
	string ShowAds(string location) => Lines(() => Get<adsHandlerParse>("AdsHandlerParse").showAds(location));

	[Fact]
	public void EachPlacementShowsItsFirstNetwork()
	{
		StartMenu();
		string levelSelection = Play("click playBtn");
		Assert.Contains("[ad] StartApp interstitial received", levelSelection);
		Assert.Contains("[ad] StartApp interstitial shown", levelSelection);
		// The cached missionFailed row lists ChartBoost first, so Chartboost is the network
		// expected to cache and show.
		string missionFailed = ShowAds("missionFailed");
		Assert.Contains("[ad] Chartboost interstitial cached", missionFailed);
		Assert.Contains("[ad] Chartboost interstitial shown", missionFailed);
	}

	[Theory]
	[InlineData("Inter,Admob", "[ad] AdMob interstitial shown")]
	[InlineData("Banner,StartApp", "[ad] StartApp banner AUTOMATIC at BOTTOM")]
	[InlineData("Banner,ChartBoost", null)]
	[InlineData("Video,Admob", null)]
	[InlineData("Inter,InMobi", null)]
	public void ACachedPlacementShowsItsCaseAndAnUnknownOneNothing(string typeAndNetwork, string shown)
	{
		StartMenu();
		// Overwrites the cached pause row, e.g. "pause,Inter,Admob,x,y", with the first network
		// named right after the type.
		PlayerPrefs.SetString("pause", "pause," + typeAndNetwork + ",x,y");
		string lines = ShowAds("pause");
		// A null expectation means no `[ad]` line at all, as for a ChartBoost banner, an AdMob
		// video or an unknown network.
		if (shown == null)
			Assert.DoesNotContain("[ad]", lines);
		else
			Assert.Contains(shown, lines);
	}

	[Fact]
	public void TestAdButtonTurnsAdsOffForGood()
	{
		StartMenu();
		string off = Play("click testAdButton");
		Assert.Contains("[ad] AdMob banner hidden", off);
		Assert.Contains("[ad] AdMob banner destroyed", off);
		// `GameObject.Find` returns null for a hidden button, and Unity converts that to false.
		Assert.False(GameObject.Find("adsFreeBtn"));
		Assert.DoesNotContain("[ad]", Play("click playBtn"));
		// A fresh start reads the same PlayerPrefs file, so ads stay off after a restart.
		StartMenu();
		Assert.DoesNotContain("[ad]", Play("click playBtn"));
	}

	[Fact]
	public void AdsFreePurchaseMeetsTheStoresAnswer()
	{
		StartMenu();
		string unpaid = Play("click adsFreeBtn");
		Assert.Contains("Purchase failed : payment not made", unpaid);
		// GetInt with default 1 reads 1 both when the key is unset and when it holds 1, so this
		// only shows ads were not turned off.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.showAds, 1));
		Assert.True(GameObject.Find("adsFreeBtn"));
		StoreKitBinding.paid = true;
		Assert.Contains("[ad] AdMob banner destroyed", Play("click adsFreeBtn"));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.showAds, 1));
		Assert.False(GameObject.Find("adsFreeBtn"));
	}
}
