/*
 * Walks the main menu through its buttons and settings, and checks what the menu caches from the
 * Parse server. Panels are judged by whether `GameObject.Find` sees them. Outside actions are
 * judged by the printed `[url]`, `[analytics]`, `[ad]`, `[push]` and `[quit]` lines. Restarts
 * within one test share the PlayerPrefs file, which is how the sound switches are shown to
 * persist. The server-down case points PARSE_SERVER_URL at a local port, and GameTest.Dispose
 * clears it afterwards.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuButtonsOpenTheirPanelsAndQuit()
	{
		// Starting the game prints a push registration line.
		Assert.Contains("[push] registered", Start());
		Play("click playBtn");
		Assert.True(GameObject.Find("modeSelectionPanel") && !GameObject.Find("mainMenuPanel"));
		Play("click modeBack", "click settingsBtn");
		Assert.True(GameObject.Find("settingsPanel") && !GameObject.Find("mainMenuPanel"));
		Play("click settingsBack", "click exitBtn");
		Assert.True(GameObject.Find("exitDialougePanel"));
		Play("click noBtn");
		Assert.True(GameObject.Find("mainMenuPanel") && !GameObject.Find("exitDialougePanel"));
		Assert.Contains("[url] https://play.google.com", Play("click moreBtn"));
		string ad = Play("click adBtn");
		Assert.Contains("[analytics] screen: Ad for unblock me clicked", ad);
		Assert.Contains("[url] market://", ad);
		Play("click playBtn", "click challengeBtn");
		Assert.Equal("Comming Soon", Get<UILabel>("commingSoonLabel").text);
		// The label holds for about 3 s: still set at 2.9 s and empty by 3.1 s.
		Play("wait 2.9");
		Assert.Equal("Comming Soon", Get<UILabel>("commingSoonLabel").text);
		Play("wait 0.2");
		Assert.Equal(string.Empty, Get<UILabel>("commingSoonLabel").text);
		// Escape on the menu shows a Unity ad and logs the exit screen before the yes button
		// quits.
		string escape = Play("key Escape");
		Assert.Contains("[ad] Unity ad shown", escape);
		Assert.Contains("[analytics] screen: Exit button clicked", escape);
		Assert.Contains("[quit]", Play("click yesBtn"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void SoundAndMusicSwitchesOutliveARestart()
	{
		Start();
		Play("click settingsBtn", "click soundOf", "click musicOf");
		Assert.True(Get<AudioSource>("soundSource").mute && Get<AudioSource>("musicSource").mute);
		// Restarting reads both mute switches back from PlayerPrefs.
		Start();
		Play("click settingsBtn");
		Assert.True(Get<AudioSource>("soundSource").mute && Get<AudioSource>("musicSource").mute);
		// With sound muted, the soundOn button shows in place of soundOf.
		Assert.True(GameObject.Find("soundOn") && !GameObject.Find("soundOf"));
		Play("click soundOn");
		Assert.False(Get<AudioSource>("soundSource").mute);
		Assert.True(GameObject.Find("soundOf") && !GameObject.Find("soundOn"));
		Start();
		Assert.False(Get<AudioSource>("soundSource").mute);
		// Music was never switched back on, so it stays muted after the third start.
		Assert.True(Get<AudioSource>("musicSource").mute);
	}

	[Fact]
	public void AdRowsOfThisAppAndAndroidAreCachedByLocation()
	{
		StartMenu();
		// Each row is stored under its location name, repeats the location first, then gives the
		// type and networks in order.
		Assert.Equal("mainMenu,Banner,Admob,StartApp,ChartBoost", PlayerPrefs.GetString("mainMenu"));
		Assert.Equal("levelSelection,Inter,StartApp,Admob,ChartBoost", PlayerPrefs.GetString("levelSelection"));
		Assert.Equal("missionFailed,Inter,ChartBoost,Admob,StartApp", PlayerPrefs.GetString("missionFailed"));
		// One Combination line is printed per cached row, three in all.
		Assert.Equal(3, Count(Printed, "Combination : "));
	}

	[Fact]
	public void WithTheServerDownTheErrorIsLoggedAndTheMenuWorks()
	{
		// The fetch is pointed at a local port, and the test waits for the HttpRequestException
		// that follows.
		System.Environment.SetEnvironmentVariable("PARSE_SERVER_URL", "http://127.0.0.1:1/parse");
		Start();
		WaitFor("HttpRequestException");
		Assert.DoesNotContain("Combination", Printed);
		Play("click settingsBtn");
		Assert.True(GameObject.Find("settingsPanel"));
		// With no rows fetched, the menu still works and no index error is printed.
		Assert.DoesNotContain("IndexOutOfRangeException", Printed);
	}
}
