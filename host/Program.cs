using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start, doing Unity's part: builds the scenes, loads scene 0 (or the scene the arguments name),
/// then takes a player's commands from standard input, one a line, each followed by a frame.
/// </summary>
public static class Program
{
	const string usage = "commands: click NAME, key NAME [SECONDS], aim NAME, wait SECONDS, show";

	public static void Main(string[] args)
	{
		Engine.realTime = true;
		Start(args);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>A fresh start of the game, as launching it again would be: SCENE [campaign|wanted N].</summary>
	public static void Start(params string[] args)
	{
		Engine.Reset();
		AdMob.interstitialReceivedAdEvent = null;
		Chartboost.Reset();
		StoreKitManager.purchaseSuccessfulEvent = StoreKitManager.purchaseFailedEvent = null;
		StoreKitBinding.paid = false;
		Constants.bulletChallange = false;
		Constants.targetName = string.Empty;
		Scenes.Register();
		if (args.Length > 2)
			Scenes.debugger = (args[1], int.Parse(args[2]));
		Engine.Load(args.Length > 0 ? args[0] : (object)0);
		Engine.Frame();
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : string.Empty;
		Action touch = null;
		try
		{
			switch (words.FirstOrDefault())
			{
				case "click": touch = () => Click(name); break;
				case "key": Key(Enum.Parse<KeyCode>(name, true), words.Length > 2 ? Seconds(words[2]) : 0); break;
				case "aim": Aim(name); break;
				case "wait": for (int i = 1; i < Seconds(name) * Engine.FramesPerSecond; i++) Engine.Frame(); break;
				case "show": Show(); break;
				case null: break;
				default: Console.WriteLine(usage); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
			Console.WriteLine(usage);
		}
		Engine.Frame(touch);
	}

	static float Seconds(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>As NGUI's touch: OnClick to the active object of that name, unless its button is disabled.</summary>
	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
			Console.WriteLine("no active " + name);
		else if (target.GetComponent<UIButton>()?.isEnabled == false)
			Console.WriteLine(name + " is disabled");
		else
			target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	static void Key(KeyCode key, float seconds)
	{
		Input.down.Add(key);
		Input.heldFrames[key] = (int)(seconds * Engine.FramesPerSecond);
	}

	/// <summary>Turns the main camera to face an object, while the player's input is on.</summary>
	static void Aim(string name)
	{
		GameObject target = GameObject.Find(name);
		if (GameObject.Find("myPlayer")?.GetComponent<FPSInputController>().enabled != true)
			Console.WriteLine("the player can't look around now");
		else if (target == null)
			Console.WriteLine("no active " + name);
		else
			Camera.main.transform.LookAt(target.transform.position);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject root in Engine.objects.Where(g => g.transform.parent == null).ToArray())
			Show(root, "  ");
	}

	static void Show(GameObject g, string indent)
	{
		if (!g.activeSelf)
			return;
		string line = indent + g.name;
		if (g.GetComponent<UILabel>() is UILabel label)
			line += " \"" + label.text + "\"";
		if (g.GetComponent<UISprite>() is UISprite sprite)
			line += " [" + sprite.spriteName + " " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "]";
		if (g.GetComponent<UIButton>()?.isEnabled == false)
			line += " (disabled)";
		if (g.GetComponent<AudioSource>()?.mute == true)
			line += " (muted)";
		if (g.GetComponent<UISlider>() != null)
			line += " length " + g.transform.localScale.x;
		Console.WriteLine(line);
		foreach (Transform child in g.transform.children)
			Show(child.gameObject, indent + "  ");
	}
}
