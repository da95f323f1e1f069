/*
 * Shared base for all game tests. It restores every mutable static in the game assembly to its
 * first-seen value, clears the engine, prefs, time, input, ads and billing state, and captures the
 * console. Helpers then drive the game the way a player would: load a scene, send a message and
 * run a frame, wait, and find objects by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty prefs, the scripts' statics as the game starts, and no scene.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Snapshot taken once, when GameTest is first used, before any test has changed a static.
	/// Constants and readonly fields are left out, since they cannot or need not be restored.
	/// </summary>
	static readonly (FieldInfo field, object value)[] statics = typeof(GamePlayController).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		foreach (var (field, value) in statics)
			field.SetValue(null, value);
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.time = 0;
		CF2Input.mousePosition = default;
		Environment.SetEnvironmentVariable("UNITY_ADS_READY", null);
		Billing.Store.SetPaid("no_ads", false);
		Scenes.Register();
		// Redirected last, so tests can read everything the game prints; Dispose puts the real
		// console back.
		Console.SetOut(log);
	}

	public void Dispose() => Console.SetOut(console);

	protected static void Frame() => Program.Frame();

	protected static void Wait(float seconds) => Engine.Run(seconds);

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		// One frame after loading lets the new scene's scripts start before the test inspects it.
		Frame();
	}

	protected static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
	protected static GameObject Obj(string parent, string name) => Engine.Objects.First(o => o.name == name && o.transform.parent.name == parent);
	protected static bool On(string name) => Obj(name).activeSelf;
	protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
	protected static GamePlayController Game => GamePlayController.instance;

	protected static void Send(string name, string method, object value = null)
	{
		Obj(name).SendMessage(method, value);
		Frame();
	}

	protected static void Button(string name) => Send("GamePlayController", "OnButtonPressed", name);

	// From the menu, as the player starts a level; Level unlocks it first.
	protected static void StartLevel(int level, string difficulty = null)
	{
		// Math.Max never lowers progress already unlocked. For example, with Level 4 saved,
		// StartLevel(2) leaves Level at 4.
		PlayerPrefs.SetInt("Level", Math.Max(level, PlayerPrefs.GetInt("Level")));
		Load("Menu");
		Send("MenuController", "OnButtonPressed", level.ToString());
		if (difficulty != null)
			Button(difficulty);
	}

	protected static void KillBottles(int level)
	{
		// Each bottle gets 100 damage; the bottles are found by the names Scenes gives them.
		for (int n = 1; n <= 3; n++)
			Send("bottle" + level + "_" + n, "ReduceHealth", 100);
	}
}
