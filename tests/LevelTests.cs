/*
 * Covers how a level is chosen and started. Mode buttons set the playing flags in PlayerPrefs and
 * pass through the loading scene, and a character button goes to Demo. Cleared counts pick the
 * scene from per-mode tables that wrap back to city. The briefing panel keeps the game paused
 * until playLevel. Several tests seed PlayerPrefs before Start so the game reads them as saved
 * progress.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Theory]
	[InlineData("campaignBtn", 1, 0)]
	[InlineData("wantedBtn", 0, 1)]
	public void AModeLoadsTheLoadingSceneThenItsLevelScene(string button, int campaign, int wanted)
	{
		Start();
		Play("click playBtn", "click " + button, "wait 0.4");
		// Exactly one of the three playing flags is set, compared as one tuple.
		Assert.Equal((campaign, wanted, 0), (PlayerPrefs.GetInt("playingCampaign"), PlayerPrefs.GetInt("playingWanted"), PlayerPrefs.GetInt("playingChallenge")));
		// At 0.4 s the menu is still loaded; by 0.6 s the loading scene is up and has printed both
		// cleared counts.
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Contains("Campaigns Cleared : 0,Wanted Cleared : 0", Play("wait 0.2"));
		Assert.Equal("loadingScene", Application.loadedLevelName);
		Play("wait 2");
		Assert.Equal("city", Application.loadedLevelName);
	}

	[Fact]
	public void ACharacterButtonStoresItsLevelAndLoadsDemo()
	{
		Start();
		Play("click playBtn", "click leiBtn");
		// leiBtn stores level 2 before Demo loads.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal("Demo", Application.loadedLevelName);
	}

	/// <summary>
	/// Campaign progress 7 loads railwayStation and 8 wraps to city with the count reset to 0;
	/// wanted wraps one step later, after 9.
	/// </summary>
	[Theory]
	[InlineData("campaignBtn", "campaignsCleared", 7, "railwayStation", 7)]
	[InlineData("campaignBtn", "campaignsCleared", 8, "city", 0)]
	[InlineData("wantedBtn", "wantedCleared", 9, "militaryCompound", 9)]
	[InlineData("wantedBtn", "wantedCleared", 10, "city", 0)]
	public void TheLoadingTablesWrapAtTheirEnd(string button, string cleared, int progress, string scene, int progressAfter)
	{
		// Seeded before Start so it is read as saved progress.
		PlayerPrefs.SetInt(cleared, progress);
		Start();
		Play("click playBtn", "click " + button, "wait 3");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(progressAfter, PlayerPrefs.GetInt(cleared));
	}

	[Fact]
	public void TheBriefingShowsTheLevelAndPlayStartsIt()
	{
		PlayerPrefs.SetInt("playingWanted", 1);
		PlayerPrefs.SetInt("wantedCleared", 2);
		Start("city");
		// The briefing holds time at 0 until playLevel.
		Assert.Equal(0, Time.timeScale);
		// Wanted progress 2 briefs the twins level.
		Assert.Equal("Wanted: the twins. Three bullets, two targets.", Get<UILabel>("descriptionLabel").text);
		Assert.Equal("twins", Get<UISprite>("objectiveImage").spriteName);
		Assert.False(GameObject.Find("gamePlayPanel") || GameObject.Find("twinA"));
		Play("click playLevel");
		Assert.False(GameObject.Find("LevelDescriptionPanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<FPSInputController>("myPlayer").enabled);
		Assert.True(GameObject.Find("gamePlayPanel") && GameObject.Find("gunView") && GameObject.Find("twinA"));
		Assert.True(Get<AudioSource>("radio").mute);
		// A wanted level sets the bullet-challenge flag; the campaign test below expects it false.
		Assert.True(Constants.bulletChallange);
	}

	[Theory]
	[InlineData(6, 0f)]
	[InlineData(5, 3.5f)]
	public void InCampaignProgressSixTheEnemiesStartStill(int progress, float speed)
	{
		PlayerPrefs.SetInt("playingCampaign", 1);
		PlayerPrefs.SetInt("campaignsCleared", progress);
		Start("militaryCompound");
		// Only progress 6 starts the marine still; progress 5 gives speed 3.5.
		Assert.Equal(speed, Get<NavMeshAgent>("marine").speed);
	}

	[Fact]
	public void TheLevelDebuggerPlaysTheLevelItIsSetTo()
	{
		// Given scene, mode and progress, Start plays that level directly and prints the mode.
		Assert.Contains("Playing campaign", Start("airPort", "campaign", "4"));
		Assert.Equal("pilot", Get<UISprite>("objectiveImage").spriteName);
		Play("click playLevel");
		Assert.True(GameObject.Find("C5(Clone)") && GameObject.Find("pilot"));
		Assert.False(Constants.bulletChallange);
		Assert.Equal(1, PlayerPrefs.GetInt("playingCampaign"));
	}
}
