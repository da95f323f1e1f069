// Plays Unity's part: builds the scenes, runs the frames, passes on the commands typed on standard input and prints what changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	const float FrameLength = 1f / 30;
	/// <summary>
	/// Last reported state, keyed by the object (null for global values) and the printed label,
	/// with the printed value; Report compares against it.
	/// </summary>
	static Dictionary<(object, string), string> seen = new Dictionary<(object, string), string>();
	static bool loadedNow;

	/// <summary>
	/// Registered before Main runs, so this handler is subscribed ahead of the one that prints the
	/// load; Frame reads the flag.
	/// </summary>
	static Program() => SceneManager.loaded += name => loadedNow = true;

	public static void Main(string[] args)
	{
		Scenes.Register();
		// The prefs saved by an earlier run are the baseline; only those written now are printed.
		seen = State();
		// The new scene's state becomes the baseline, so its objects are not printed as changes
		// and the old scene's objects are not reported destroyed.
		SceneManager.loaded += name =>
		{
			Console.WriteLine("scene " + name + " loaded");
			// Prefs outlive the scene, so those written in this command are still printed.
			seen = State().Where(s => !IsPref(s.Key)).Concat(seen.Where(s => IsPref(s.Key))).ToDictionary(s => s.Key, s => s.Value);
		};
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
		Frame();
		// Prints what the first scene's Awake and Start changed against the saved prefs.
		Report();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException || e is FormatException)
			{
				Console.WriteLine(e.Message);
			}
			// Runs after a failed command too, since part of it may already have changed state.
			Report();
		}
		// Unity saves the prefs when the player quits.
		PlayerPrefs.Save();
	}

	static void Run(string[] words)
	{
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "send":
				// The optional fourth word is the message's argument, null when absent.
				Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
				break;
			case "press":
				var pressed = Find(words[1]);
				if (!pressed.activeInHierarchy)
					throw new ArgumentException(words[1] + " is not active");
				// The handlers are copied first, so a handler that adds or removes components does
				// not change the sequence being walked.
				foreach (var handler in pressed.Components.OfType<IPointerDownHandler>().ToArray())
					handler.OnPointerDown(new PointerEventData());
				break;
			case "touch":
				GameObject first = Find(words[1]), other = Find(words[2]);
				// The collision always goes first; the trigger follows only when the second object
				// has a Collider.
				first.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
				if (other.GetComponent<Collider>() is Collider collider)
					first.SendMessage("OnTriggerEnter", collider);
				break;
			case "spawn":
				if (!Scenes.prefabs.TryGetValue(words[1], out var prefab))
					throw new ArgumentException("no prefab " + words[1]);
				// The new object's scripts awake and start in the frame that ends the command.
				Object.Instantiate(prefab, new Vector3(Number(words[2]), Number(words[3]), Number(words[4])), Quaternion.identity);
				break;
			case "slide":
				var slider = Find(words[1]).GetComponent<Slider>() ?? throw new ArgumentException(words[1] + " has no slider");
				if (!slider.interactable)
					throw new ArgumentException(words[1] + " is not interactable");
				// The value is set as given, with no clamp to a range.
				slider.value = Number(words[2]);
				// The scene wires the volume sliders' onValueChanged to their holder's OnValueChange.
				slider.transform.parent.gameObject.SendMessage("OnValueChange");
				break;
			case "mouse":
				CF2Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "click":
				CF2Input.Click();
				break;
			case "key":
				// Down in this frame, up in the next.
				CF2Input.PressKey(Enum.Parse<KeyCode>(words[1]));
				Frame();
				break;
			case "wait":
				// With the frame at the end of Run, "wait 1" runs 31 frames: Engine.Run takes 30
				// steps of 1/30 s, its tolerance keeping float rounding from adding a 31st.
				Engine.Run(Number(words[1]), FrameLength);
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
		Frame();
	}

	// One frame; a scene loaded at its end gets a frame more, so that its scripts start.
	public static void Frame()
	{
		Engine.Step(FrameLength);
		// Loops while each stepped frame loads yet another scene, for example a scene whose Start
		// loads the next.
		while (loadedNow)
		{
			loadedNow = false;
			Engine.Step(FrameLength);
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	// By name, or by a path of names such as ResumePanel/CoinsImage; inactive objects too.
	static GameObject Find(string path)
	{
		var names = path.Split('/');
		// Names are matched from the last one up through the parents, so the path need not reach
		// the root; the first match in creation order wins.
		return Engine.Objects.FirstOrDefault(o => Matches(o.transform, names, names.Length - 1)) ?? throw new ArgumentException("no object " + path);
	}

	/// <summary>
	/// A null parent means the path is longer than the hierarchy, so there is no match.
	/// </summary>
	static bool Matches(Transform t, string[] names, int i) =>
		t != null && t.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));

	/// <summary>
	/// Prefs are the only keys with this prefix, as State builds them.
	/// </summary>
	static bool IsPref((object, string) key) => key.Item2.StartsWith("PlayerPrefs ");

	static Dictionary<(object, string), string> State()
	{
		var state = new Dictionary<(object, string), string>();
		foreach (var o in Engine.Objects)
		{
			// This key also marks the object as alive; Report treats a GameObject missing from it
			// as destroyed.
			state[(o, o.name)] = o.activeSelf ? "on" : "off";
			foreach (var c in o.Components)
			{
				var label = o.name + "." + c.GetType().Name;
				// An AudioSource is also a Behaviour, so the else keeps it to the one audio
				// description.
				if (c is AudioSource a)
					state[(c, label)] = (a.isPlaying ? "playing" : "stopped") + ", volume " + a.volume.ToString(CultureInfo.InvariantCulture);
				else if (c is Behaviour b)
					state[(c, label)] = b.enabled ? "enabled" : "disabled";
				if (c is Text t)
					state[(t, label + ".text")] = "\"" + t.text + "\"";
				if (c is GUIText g)
					state[(g, label + ".text")] = "\"" + g.text + "\"";
			}
		}
		foreach (var pref in PlayerPrefs.All)
			state[(null, "PlayerPrefs " + pref.Key)] = "= " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture);
		state[(null, "Time.timeScale")] = "= " + Time.timeScale.ToString(CultureInfo.InvariantCulture);
		state[(null, "CFScreen.lockCursor")] = "= " + CFScreen.lockCursor;
		if (Camera.main != null)
			state[(null, "Camera.main.fieldOfView")] = "= " + Camera.main.fieldOfView.ToString(CultureInfo.InvariantCulture);
		return state;
	}

	static void Report()
	{
		var now = State();
		foreach (var change in now)
			if (!seen.TryGetValue(change.Key, out var before) || before != change.Value)
				Console.WriteLine(change.Key.Item2 + " " + change.Value);
		// Only GameObjects are checked; a removed component is not reported.
		foreach (var gone in seen.Keys.Select(k => k.Item1).OfType<GameObject>().Where(o => !now.ContainsKey((o, o.name))))
			Console.WriteLine(gone.name + " destroyed");
		seen = now;
	}
}
