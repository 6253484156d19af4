// Test helper: starts the game as the host does, in a fresh data folder, and collects what it prints.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	static readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();
	readonly string data = Directory.CreateTempSubdirectory("game").FullName;
	public bool errorsExpected;

	// prefs: saved progress as key, value (int or string) pairs, written before the start.
	public Game(string language, bool network, params object[] prefs)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", data);
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", language);
		Environment.SetEnvironmentVariable("GAME_NETWORK", network ? null : "NotReachable");
		Console.SetOut(log);
		Engine.Reset();
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs[i + 1] is int n) PlayerPrefs.SetInt((string)prefs[i], n); else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
		PlayerPrefs.Save();
		Program.Start();
	}

	public Game(params object[] prefs) : this(null, false, prefs) { }

	public string Log => log.ToString();

	// Runs the commands; returns what they printed.
	public string Do(params string[] lines)
	{
		int from = log.GetStringBuilder().Length;
		foreach (var line in lines) Commands.Execute(line);
		return Since(from);
	}

	public string Restart()
	{
		int from = log.GetStringBuilder().Length;
		Commands.Execute("quit");
		Program.Start();
		return Since(from);
	}

	string Since(int from) => log.GetStringBuilder().ToString(from, log.GetStringBuilder().Length - from);

	// Opens a level from the main menu and waits until it is played.
	public string Play(string button = "Level1", string menu = "PlayButton") =>
		(menu == null ? "" : Do("click " + menu)) + Do("click " + button, "wait 3.5");

	// Taps until no more than `left` blocks are left (while the level is played).
	public string Tap(int left = 0)
	{
		int from = log.GetStringBuilder().Length;
		for (int i = 0; i < 40 && GameManager.GetBlockLeft() > left && GameStateManager.GetGameState() == GameStateManager.State.playing; i++)
			Do("tap", "wait 0.8");
		Assert.Equal(left, GameManager.GetBlockLeft());
		return Since(from);
	}

	// Breaks every block of the board at once, as the sweeper does.
	public string Sweep()
	{
		int from = log.GetStringBuilder().Length;
		foreach (var b in Blocks) b.OnForceBreakWOBonus(Vector3.zero);
		return Since(from);
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static bool Shown(string name) => GameObject.Find(name) != null;
	public static string Text(string name) => Find(name).GetComponent<UILabel>().text;
	public static string Sprite(string name) => Find(name).GetComponent<UISprite>().spriteName;
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static SoundManager Sound => Get<SoundManager>("SoundManager");
	public static Vector3 BallVelocity => Find("Ball").GetComponent<Rigidbody>().velocity;
	public static BlockScript Block(int row, int column) => BlocksManager.instance.blockScripts[row, column];
	public static BlockScript[] Blocks => BlocksManager.instance.blockScripts.Cast<BlockScript>().Where(b => b.gameObject.activeInHierarchy).ToArray();

	// A material's shader colour (the stand-in keeps them unexposed).
	public static Color Tint(Renderer r, string key = "_TintColor") =>
		((System.Collections.Generic.Dictionary<string, Color>)typeof(Material).GetField("colors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(r.material))[key];

	// Ends the scene (its last messages still count) and removes the data folder.
	public void Dispose()
	{
		Engine.Reset();
		Console.SetOut(console);
		Directory.Delete(data, true);
		if (!errorsExpected) Assert.DoesNotContain(Log.Split('\n'), l => l.StartsWith("ERROR:"));
	}
}
