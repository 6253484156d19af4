// The start's typed commands: click NAME, tap, wait SECONDS, tilt X, show, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	// Runs one command line; false once the game quits.
	public static bool Execute(string line)
	{
		// Splitting at the first space keeps multi-word names whole: "click Main Camera" gives the
		// command "click" and the argument "Main Camera"; a blank line gives one empty word.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
		case "":
			break;
		case "click":
			// GameObject.Find returns only active objects, so a button on a hidden panel is
			// reported, not clicked.
			GameObject target = GameObject.Find(arg);
			if (target == null)
			{
				Console.WriteLine("no active object " + arg);
				break;
			}
			Engine.Send(target, "OnClick");
			Engine.Frame();
			break;
		case "tap":
			Engine.Tap();
			Engine.Frame();
			break;
		case "wait":
		case "tilt":
			// Invariant culture makes "0.5" parse alike on every machine; a bad number is only
			// reported.
			if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				Console.WriteLine("not a number: " + arg);
			else if (words[0] == "wait")
				Engine.Run(value);
			else
				Engine.Tilt(value);
			break;
		case "show":
			Show();
			break;
		case "quit":
			Engine.Quit();
			// This is the only path that returns false, which is the caller's signal to stop.
			return false;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
		return true;
	}

	static void Show()
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) Console.WriteLine(go.name + ": " + label.text.Replace("\n", "\\n"));
			GUIText text = go.GetComponent<GUIText>();
			if (text != null) Console.WriteLine(go.name + ": " + text.text);
		}
		// The time getter also writes the time label; show leaves the label as it was.
		UILabel timeLabel = GameTimeManager.instance.timeLabel;
		string shown = timeLabel.text;
		int time = GameTimeManager.GetTimeLeftForLevel();
		timeLabel.text = shown;
		// Engine.Objects is searched because GameObject.Find misses the menu background while its
		// panel is hidden during play; First throws if no such object exists.
		Transform menuBackground = Engine.Objects.First(go => go.name == "MenuBackground").transform;
		float glow = GameObject.Find("Main Camera").GetComponent<FastBloom>().intensity, pitch = GameObject.Find("SoundManager").GetComponent<SoundManager>().bass.pitch;
		// Turn doubles atan2(z, w) of the local rotation, which is exact for a turn about z alone:
		// at 90° z and w are both about 0.707, atan2 gives 45°, and Turn gives 90.
		Console.WriteLine(FormattableString.Invariant(
			$"screen: background={Turn(MenuManager.instance.gameBackground.transform)} menuBackground={Turn(menuBackground)} glow={glow:0.##} pitch={pitch:0.##}"));
		Console.WriteLine("state=" + GameStateManager.GetGameState() + " level=" + (GameLevelManager.GetCurrentLevelIndex() + 1)
			+ " coins=" + ScoreManager.GetPoints() + " blocks=" + GameManager.GetBlockLeft()
			+ " time=" + time + " sweepers=" + SweeperManager.SweeperAmount());
	}

	// A turn about z in whole degrees.
	static int Turn(Transform t) => (int)Math.Round(2 * Math.Atan2(t.localRotation.z, t.localRotation.w) * 180 / Math.PI);
}
