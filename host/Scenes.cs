/*
 * Builds every scene and prefab the game uses as plain objects and components. Register fills
 * Engine.scenes with builder actions in build order: index 0 is mainMenu, 1 is loadingScene, and 2
 * to 6 are the gameplay scenes. It also turns a few built objects, plus one root per levels entry,
 * into prefabs that Resources.Load returns. A builder runs only when Engine.Load picks its scene.
 * Gameplay reads the debugger value that Program.Start may fill, and clears it after one use.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The scenes and prefabs, built in code as the editor would have saved them: objects, names, tags,
/// components and inspector fields. Build order: mainMenu, loadingScene, then the gameplay scenes.
/// </summary>
static class Scenes
{
	/// <summary>Mode and progress for a levelDebugger in the first gameplay scene, when started with them.</summary>
	public static (string mode, int levelsCleared)? debugger;

	// Each level's people, "name type gender x z [walk|patrol|reach]", or "bullets N" icons.
	static readonly string[] levels = {
		"C1|dealer target male 0 60|waiter civilian male 12 55",
		"C2|courier target male -10 70 walk|nurse civilian female 15 60",
		"C3|guard target male 8 65 patrol|tourist civilian female -8 50 reach|busker civilian male 20 70 walk",
		"C4|general target male 0 80|clerk civilian male 10 70",
		"C5|pilot target male -5 75|hostess civilian female 5 60 reach",
		"C6|hacker target female 10 55 walk|porter civilian male -6 60",
		"C7|colonel target male 0 90|sentry target male 15 85 walk",
		"C8|boss target male 0 70 patrol|driver civilian male -12 65",
		"w1|thief target male 5 50",
		"w2|smuggler target male -5 60|cook civilian female 8 55",
		"w3|twinA target male -6 60|twinB target male 6 60|bullets 3",
		"w4|banker target male 0 65 walk|maid civilian female 10 60",
		"w5|forger target male 12 70|guard target male -12 70 patrol",
		"w6|witness target female 0 55 reach|child civilian male 6 50",
		"w7|captain target male 0 85|bullets 2",
		"w8|engineer target male 10 75 walk|medic civilian female -10 75",
		"w9|spy target female -8 80 patrol",
		"w10|traitor target male 0 90|cadet civilian male 5 85",
		"w11|agent target male 6 65 walk|bullets 4",
		"w12|kingpin target male 0 100|bodyguard target male 8 95 patrol|lawyer civilian male -8 95",
	};

	/// <summary>
	/// Must run after Engine.Reset, as Program.Start does, because Reset empties scenes and
	/// prefabs. Without it, a second call appends a second set of scenes, and FindIndex never
	/// reaches them since it returns the first match.
	/// </summary>
	public static void Register()
	{
		Engine.scenes.Add(("mainMenu", MainMenu));
		Engine.scenes.Add(("loadingScene", () => Make("loadingScene").AddComponent<loadingScene>().delay = 2));
		// Each loop pass captures its own scene variable, so each builder hands Gameplay its own
		// name, which the marine check compares.
		foreach (string scene in new[] { "city", "railwayStation", "militaryCompound", "airPort", "Demo" })
			Engine.scenes.Add((scene, () => Gameplay(scene)));

		// Prefab objects start out live, because the GameObject constructor adds them to
		// Engine.objects. Engine.Prefab takes them and their children out again, so only copies
		// made by Instantiate ever run.
		Engine.Prefab("Particles/bloodShed", Make("bloodShed"));
		GameObject bullet = Make("enemyBullet");
		bullet.AddComponent<enemyBulletScript>();
		Engine.Prefab("enemyBullet", bullet);
		GameObject bulletCam = Make("bulletCam");
		// The camera is an Untagged child, so Camera.main keeps finding the player's eye. Hit_Body
		// reaches bulletCamScript through GetComponentInChildren.
		GameObject camera = Make("camera", bulletCam);
		camera.AddComponent<Camera>();
		camera.AddComponent<bulletCamScript>();
		Engine.Prefab("bulletCam", bulletCam);
		foreach (string level in levels)
		{
			// For example, "w3|twinA target male -6 60|twinB target male 6 60|bullets 3" gives
			// root w3 with two people and three bullet icons, stored as levels/w3. Once loaded,
			// resourcemanager finds those bulletsp icons and sets bulletChallange.
			string[] parts = level.Split('|');
			GameObject root = Make(parts[0]);
			for (int i = 1; i < parts.Length; i++)
				Person(parts[i].Split(' '), root);
			Engine.Prefab("levels/" + parts[0], root);
		}
	}

	/// <summary>
	/// The object is in Engine.objects from its constructor on. Its components get Awake only at
	/// the next Engine.Awaken, which Load calls after the builder. A null parent leaves the object
	/// at the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name) { tag = tag, activeSelf = active };
		g.transform.parent = parent?.transform;
		return g;
	}

	/// <summary>
	/// Returns the component, not the object, so callers reach the new child through .gameObject. A
	/// null parent makes a root object.
	/// </summary>
	static T Add<T>(GameObject parent, string name, bool active = true) where T : Component, new() => Make(name, parent, active: active).AddComponent<T>();

	/// <summary>A panel of buttons, each with a UIButton and the script that takes its click.</summary>
	static GameObject Panel<T>(GameObject parent, string name, bool active, string buttons) where T : Component, new()
	{
		GameObject panel = Make(name, parent, active: active);
		// Each space-separated word becomes one child button carrying T, so the OnClick that the
		// host sends by name reaches that script.
		foreach (string button in buttons.Split(' '))
			Add<UIButton>(panel, button).gameObject.AddComponent<T>();
		return panel;
	}

	/// <summary>
	/// FindChild gives null for a name that is not a direct child, and .gameObject then throws, so
	/// the name must be one given to Panel.
	/// </summary>
	static GameObject Child(GameObject parent, string name) => parent.transform.FindChild(name).gameObject;

	static void MainMenu()
	{
		GameObject handler = Make(Constants.mainMenuHandler);
		gameManager menu = handler.AddComponent<gameManager>();
		SoundHandler sound = handler.AddComponent<SoundHandler>();
		handler.AddComponent<escHandler>();
		handler.AddComponent<purchasesHandler>();
		handler.AddComponent<oneSignalReg>();
		GameObject ads = Make("AdsHandlerParse");
		ads.AddComponent<adsHandlerParse>();
		ads.AddComponent<GoogleAnalytics>();

		GameObject ui = Make("UI Root");
		// Only mainMenuPanel starts active. GameObject.Find skips objects under an inactive panel,
		// so the other buttons can't be clicked until a script shows their panel.
		menu.mainMenuPanel = Panel<btnClick>(ui, "mainMenuPanel", true, "playBtn settingsBtn exitBtn moreBtn rateBtn shareBtn achivementsBtn leaderboardBtn optionsBtn adBtn adsFreeBtn");
		Add<UIButton>(menu.mainMenuPanel, "testAdButton").gameObject.AddComponent<buttonDebug>();
		menu.modeSelectionPanel = Panel<btnClick>(ui, "modeSelectionPanel", false, "campaignBtn wantedBtn challengeBtn commingSoon soliderBtn leiBtn modeBack");
		Add<UILabel>(menu.modeSelectionPanel, "commingSoonLabel");
		menu.levelSelectionPanel = Panel<btnClick>(ui, "levelSelectionPanel", false, "level1Btn levelOneBtn levelTwoBtn levelThreeBtn nextBtn mainMenuBtn homeatLS backBtn");
		menu.settingspanel = Panel<btnClick>(ui, "settingsPanel", false, "soundOn soundOf musicOn musicOf settingsBack");
		menu.exitDialougePanel = Panel<btnClick>(ui, "exitDialougePanel", false, "yesBtn noBtn");

		sound.soundOnBtn = Child(menu.settingspanel, "soundOn");
		sound.soundOfBtn = Child(menu.settingspanel, "soundOf");
		sound.musicOnBtn = Child(menu.settingspanel, "musicOn");
		sound.musicOfBtn = Child(menu.settingspanel, "musicOf");
		sound.soundSourceObject = Add<AudioSource>(null, "soundSource").gameObject;
		sound.musicSourceObject = Add<AudioSource>(null, "musicSource").gameObject;
	}

	static void Gameplay(string scene)
	{
		// Read once and cleared, so only the first gameplay scene built after Start gets a
		// levelDebugger.
		if (debugger != null)
		{
			levelDebugger debug = Make("levelDebugger").AddComponent<levelDebugger>();
			// Any mode text other than "wanted", including "campaign", gives playingCampaign.
			debug.play = debugger.Value.mode == "wanted" ? levelDebugger.modeToPlay.playingWanted : levelDebugger.modeToPlay.playingCampaign;
			debug.levelsCleared = debugger.Value.levelsCleared;
			debugger = null;
		}
		GameObject handlers = Make(Constants.gamePlayHandlers);
		gameManager menu = handlers.AddComponent<gameManager>();
		playerHealth health = handlers.AddComponent<playerHealth>();
		health.missileHit = new AudioClip("missileHit");
		handlers.AddComponent<resourcemanager>();
		// soundPlayHandler plays through GetComponent<AudioSource>() on this same object, so
		// without this source its PlayOneShot calls would hit null.
		handlers.AddComponent<AudioSource>();
		soundPlayHandler sounds = handlers.AddComponent<soundPlayHandler>();
		sounds.maleDeath = new AudioClip("maleDeathCry");
		sounds.femaleDeath = new AudioClip("femaleDeathCry");
		sounds.levelUp = new AudioClip("levelUp");
		timeHandler clock = handlers.AddComponent<timeHandler>();
		handlers.AddComponent<bulletAI>();
		handlers.AddComponent<alertEnemies>();
		handlers.AddComponent<SoundPlayer>().bulletSound = new AudioClip("sniperShot");

		// The Player tag is how Hit_Body finds the Gun with FindGameObjectWithTag.
		GameObject player = Make("myPlayer", null, Constants.Player);
		player.transform.position = new Vector3(0, 2, 0);
		player.AddComponent<FPSController>();
		// Starts off, so the host's aim command refuses until a script enables it.
		player.AddComponent<FPSInputController>().enabled = false;
		// CurrentGun is the Gun on this same object, so Hit_Body reads the Zooming state that
		// GunHanddle.Zoom toggles.
		player.AddComponent<GunHanddle>().CurrentGun = player.AddComponent<Gun>();
		// The MainCamera tag makes this child Camera.main, where Gun.Shoot's ray and the bullet
		// cam start. It sits at the player's position, (0, 2, 0).
		GameObject eye = Make("camera", player, "MainCamera");
		eye.AddComponent<Camera>();
		eye.AddComponent<AudioSource>();
		Add<AudioSource>(null, "radio");

		GameObject ui = Make("UI Root");
		menu.gunView = Make("gunView", ui);
		menu.LevelDescriptionPanel = Make("LevelDescriptionPanel", ui);
		// Both texts come from embedded resources through Text; a missing one stops the scene
		// build with an exception.
		menu.LevelDescriptionPanel.AddComponent<descriptionManager>().allFiles = new[] { Text("campaign"), Text("wanted") };
		Add<UILabel>(menu.LevelDescriptionPanel, "descriptionLabel");
		Add<UISprite>(menu.LevelDescriptionPanel, "objectiveImage", false);
		GameObject play = Panel<btnClickForPlayGame>(menu.LevelDescriptionPanel, "playPanel", true, "playLevel");
		Child(play, "playLevel").AddComponent<playLevelBtn>().objectsTOActivate = new GameObject[0];

		menu.gamePlayPanel = Panel<fireAndZoom>(ui, "gamePlayPanel", false, "fireBtn zoomBtn");
		Add<UIButton>(menu.gamePlayPanel, "pauseBtn").gameObject.AddComponent<btnClickForPlayGame>();
		GameObject breath = Add<UIButton>(menu.gamePlayPanel, "breathBtn").gameObject;
		breath.AddComponent<UISprite>().spriteName = "breath";
		breath.AddComponent<Animator>();
		breath.AddComponent<breathHandler>();
		GameObject meter = Add<UILabel>(menu.gamePlayPanel, "distanceMeter").gameObject;
		meter.AddComponent<distanceMeter>().label = Add<UILabel>(menu.gamePlayPanel, "targetLabel");
		health.healthBar = Add<UISlider>(menu.gamePlayPanel, "healthBar").gameObject;
		clock.label = Add<UILabel>(menu.gamePlayPanel, "timeLabel");

		// Names repeat across panels, such as retryBtn here and in missionFailedPanel.
		// GameObject.Find returns the first active match, so the panel that is shown decides which
		// button takes the click.
		menu.pauseMenuPanel = Panel<btnClickForPlayGame>(ui, "pauseMenuPanel", false, "resumeBtn retryBtn menuBtn ratethisApp exitBtn");
		menu.missionCompletedPanel = Panel<btnClickForPlayGame>(ui, "missionCompletedPanel", false, "nextLevelBtn nextBtn replayBtn mainmenuBtn");
		Add<UISprite>(menu.missionCompletedPanel, "objectiveClearImage");
		menu.missionFailedPanel = Panel<btnClickForPlayGame>(ui, "missionFailedPanel", false, "retryBtn playBtn mainmenuBtn");
		Add<UILabel>(menu.missionFailedPanel, "reasonToFail");
		menu.exitDialougePanel = Panel<btnClickForPlayGame>(ui, "exitDialougePanel", false, "tickBtn crossBtn");

		// These markers are found by patroling through its PointsTag. For i = 0, 1 and 2 they sit
		// at x -20, 0, 20 and z 70, 75, 80.
		for (int i = 0; i < 3; i++)
		{
			GameObject marker = Make("enemyPos", null, "enemyPos");
			marker.transform.position = new Vector3(i * 20 - 20, 0, 70 + i * 5);
			marker.AddComponent<Renderer>();
			marker.AddComponent<hideOnPlay>();
		}
		// The marines of these scenes stand in the scene itself, as muzzlehandler finds them at the root.
		if (scene == "militaryCompound" || scene == "railwayStation")
			Person("marine target male 20 80 marine".Split(' '), null);
	}

	/// <summary>
	/// spec holds name, personType, personGender, x, z and an optional movement word. A bad number
	/// throws FormatException and an unknown enum name throws ArgumentException, both during
	/// Register or the scene build.
	/// </summary>
	static void Person(string[] spec, GameObject level)
	{
		if (spec[0] == "bullets")
		{
			for (int i = 0; i < int.Parse(spec[1]); i++)
				Make("bulletIcon", level, "bulletsp").AddComponent<UISprite>().spriteName = "bullet";
			return;
		}
		deathhandling.personType type = Enum.Parse<deathhandling.personType>(spec[1]);
		GameObject person = Make(spec[0], level, type == deathhandling.personType.civilian ? "civilian" : "Enemy");
		// The position is relative to the level root. Instantiate puts the copy's root at zero and
		// Clone copies local positions, so "dealer target male 0 60" stands at (0, 0, 60).
		person.transform.position = new Vector3(int.Parse(spec[3]), 0, int.Parse(spec[4]));
		deathhandling death = person.AddComponent<deathhandling>();
		death.type = type;
		death.gender = Enum.Parse<deathhandling.personGender>(spec[2]);
		person.AddComponent<Hit_Body>();
		// The collider is a radius-1 sphere at y 0. A straight-ahead ray from the eye at (0, 2, 0)
		// passes 2 units from the dealer's centre at (0, 0, 60) and misses; aim first turns it
		// onto the centre.
		person.AddComponent<Collider>();
		person.AddComponent<Animator>();
		person.AddComponent<NavMeshAgent>();
		// A missing or unknown sixth word adds no movement component, so that person stands still.
		switch (spec.Length > 5 ? spec[5] : string.Empty)
		{
			case "walk": person.AddComponent<enemyMovement>(); break;
			case "patrol": person.AddComponent<patroling>().PointsTag = "enemyPos"; break;
			// Fixed at build time, 20 units along x. Cloning copies the value, so in a level
			// instantiated at zero it stays the same world point.
			case "reach": person.AddComponent<reachingToDestination>().destination = person.transform.position + new Vector3(20, 0, 0); break;
			case "marine":
				person.AddComponent<marineAI>();
				person.AddComponent<enemyMovement>();
				Make("muzzle", person).AddComponent<muzzlehandler>();
				break;
		}
	}

	static TextAsset Text(string name)
	{
		// GetManifestResourceStream gives null for a name not embedded exactly so, and the
		// StreamReader constructor then throws ArgumentNullException.
		using (Stream stream = typeof(Scenes).Assembly.GetManifestResourceStream(name))
			return new TextAsset { name = name, text = new StreamReader(stream).ReadToEnd() };
	}
}
