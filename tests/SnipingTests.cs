/*
 * Plays the sniper loop. The `aim` command reports distance and target kind, and the fire button
 * has a one-second cooldown. Zoom and hold-breath change the gun and its sway. A hit slows time
 * for the bullet camera and kills the victim. A mission ends on the last target, on an innocent,
 * or on the last bullet of a challenge. Most tests start a level directly from scene, mode and
 * progress arguments. PlayFirstCampaignLevel instead walks from the menu, so ads and saved
 * progress are as a player meets them.
 */
using UnityEngine;
using Xunit;

public class SnipingTests : GameTest
{
	/// <summary>From the main menu through the loading scene to the first campaign level, playing.</summary>
	void PlayFirstCampaignLevel()
	{
		StartMenu();
		// Three seconds covers the loading scene before the briefing's play button.
		Play("click playBtn", "click campaignBtn", "wait 3", "click playLevel");
		Assert.True(GameObject.Find("dealer"));
	}

	[Fact]
	public void AimingReadsTheDistanceAndWhoIsInTheCrosshair()
	{
		Start("city", "campaign", "0");
		// While the briefing is up the player cannot look around.
		Assert.Contains("the player can't look around now", Play("aim dealer"));
		Play("click playLevel", "aim waiter");
		Vector3 eye = Camera.main.transform.position;
		// The meter shows the camera-to-target distance minus one, truncated: 42.7 units reads
		// "41".
		Assert.Equal(((int)(Vector3.Distance(eye, GameObject.Find("waiter").transform.position) - 1)).ToString(), Get<UILabel>("distanceMeter").text);
		Assert.Equal("civilian", Get<UILabel>("targetLabel").text);
		Play("aim dealer");
		Assert.Equal("Enemy", Get<UILabel>("targetLabel").text);
		Play("aim enemyPos");
		// Aiming at a marker rather than a person clears the label.
		Assert.Equal(string.Empty, Get<UILabel>("targetLabel").text);
	}

	[Fact]
	public void FireOnceASecondZoomAndHoldBreath()
	{
		Start("city", "campaign", "0");
		Play("click playLevel", "aim enemyPos");
		Assert.Contains("[gun] shot", Play("click fireBtn"));
		// At 0.9 s the cooldown still blocks the button; by 1.0 s a shot goes again.
		Assert.Contains("fireBtn is disabled", Play("wait 0.9", "click fireBtn"));
		Assert.Contains("[gun] shot", Play("wait 0.1", "click fireBtn"));
		Play("click zoomBtn");
		Assert.True(Get<Gun>("myPlayer").Zooming);
		Play("click zoomBtn");
		Assert.False(Get<Gun>("myPlayer").Zooming);

		FPSController sway = Get<FPSController>("myPlayer");
		// Holding breath stops sway (noiseX 0) and the button animation until between 9.8 and 10.1
		// s, when noiseX returns to 0.1.
		Play("click breathBtn", "wait 9.8");
		Assert.Equal((0f, 0f), (sway.noiseX, Get<Animator>("breathBtn").speed));
		Play("wait 0.3");
		Assert.Equal((0.1f, 1f), (sway.noiseX, Get<Animator>("breathBtn").speed));
		// The button is still disabled at 14.6 s after the press and enabled again by 15.3 s.
		Play("wait 4.5");
		Assert.False(Get<UIButton>("breathBtn").isEnabled);
		Play("wait 0.7");
		Assert.True(Get<UIButton>("breathBtn").isEnabled);
		// Key H holds breath as the button does.
		Play("key H 1");
		Assert.Equal(0f, sway.noiseX);
	}

	[Fact]
	public void AHitFliesTheBulletCamToTheVictimAndKillsIt()
	{
		Start("railwayStation", "campaign", "1");
		Play("click playLevel", "click zoomBtn", "aim courier", "click fireBtn", "wait 0.1");
		GameObject courier = GameObject.Find("courier");
		// The hit records the victim on Hit_Body, spawns the bullet cam and drops zoom.
		Assert.Same(courier, Hit_Body.bulletCamVictim);
		Assert.True(GameObject.Find("bulletCam(Clone)"));
		Assert.False(Get<Gun>("myPlayer").Zooming);
		// Time runs at 0.003 during the flight and returns to 1 with zoom restored.
		Assert.Equal(0.003f, Time.timeScale);
		string kill = Play("wait 4");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<Gun>("myPlayer").Zooming);
		Assert.Contains("[sound] maleDeathCry", kill);
		Assert.Contains("[animation] courier: death", kill);
		// The dead body loses its tag, then lies still.
		Assert.Equal("Untagged", courier.tag);
		Vector3 lying = courier.transform.position;
		Play("wait 1");
		Assert.Equal(lying, courier.transform.position);
	}

	[Fact]
	public void EachShotAlertsTheEnemiesAndSounds()
	{
		Start("railwayStation", "campaign", "1");
		Play("click playLevel", "aim enemyPos");
		Assert.Contains("[sound] sniperShot", Play("click fireBtn"));
		// The shot alerts the progress-1 marine, which sits with speed 0.
		Assert.True(Get<Animator>("marine").GetBool("sit"));
		Assert.Equal(0f, Get<NavMeshAgent>("marine").speed);
	}

	[Theory]
	[InlineData("dealer", "missionCompletedPanel")]
	[InlineData("waiter", "missionFailedPanel")]
	public void TheMissionEndsOnTheLastTargetOrAnInnocent(string victim, string panel)
	{
		PlayFirstCampaignLevel();
		string end = Play("aim " + victim, "click fireBtn", "wait 6");
		Assert.True(GameObject.Find(panel));
		Assert.Equal(0f, Time.timeScale);
		// Ending the mission turns off the timeHandler on the gameplay handlers object.
		Assert.False(Get<timeHandler>(Constants.gamePlayHandlers).enabled);
		Assert.Contains("[sound] levelUp", end);
		Assert.Contains("[ad] Chartboost interstitial shown", end);
		if (victim == "dealer")
		{
			// Only killing the dealer raises campaignsCleared to 1.
			Assert.Equal(1, PlayerPrefs.GetInt(Constants.campaignsCleared));
			Assert.Equal("dealer", Get<UISprite>("objectiveClearImage").spriteName);
		}
		else
		{
			Assert.Equal(0, PlayerPrefs.GetInt(Constants.campaignsCleared));
			Assert.Equal("You have killed an Innocent", Get<UILabel>("reasonToFail").text);
		}
	}

	[Theory]
	[InlineData("enemyPos", true)]
	[InlineData("twinA", false)]
	public void InABulletChallengeTheLastBulletFailsUnlessItHitsAnEnemy(string lastAim, bool fails)
	{
		Start("city", "wanted", "2");
		// Two of the three bullets spent at a marker leave one bulletsp icon and no failure.
		Play("click playLevel", "aim enemyPos", "click fireBtn", "wait 1", "click fireBtn", "wait 1");
		Assert.Single(GameObject.FindGameObjectsWithTag("bulletsp"));
		Assert.False(GameObject.Find("missionFailedPanel"));
		Play("aim " + lastAim, "click fireBtn", "wait 6");
		Assert.Empty(GameObject.FindGameObjectsWithTag("bulletsp"));
		// The last bullet at a marker fails with "Bullets End"; the same bullet into twinA does
		// not.
		Assert.Equal(fails, GameObject.Find("missionFailedPanel") && Get<UILabel>("reasonToFail").text == "Bullets End");
	}

	[Fact]
	public void TheInLevelMenuPausesRetriesGoesOnAndLeaves()
	{
		PlayFirstCampaignLevel();
		Play("click pauseBtn");
		// Pause zeroes both time scale and audio volume.
		Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
		Assert.False(Get<FPSInputController>("myPlayer").enabled || GameObject.Find("gunView"));
		Play("click resumeBtn");
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.True(Get<FPSInputController>("myPlayer").enabled && GameObject.Find("gunView"));
		Assert.Contains("[url] market://", Play("click pauseBtn", "click ratethisApp"));
		// Retry reloads the same level with audio back at full volume.
		Play("click retryBtn", "wait 3");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("dealer", Get<UISprite>("objectiveImage").spriteName);
		// Killing the dealer and pressing next level loads railwayStation with the courier as
		// target.
		Play("click playLevel", "aim dealer", "click fireBtn", "wait 6", "click nextLevelBtn", "wait 3");
		Assert.Equal("railwayStation", Application.loadedLevelName);
		Assert.Equal("courier", Get<UISprite>("objectiveImage").spriteName);
		Play("click playLevel", "click pauseBtn", "click menuBtn");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		// Leaving through the menu restores time and volume.
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
	}
}
