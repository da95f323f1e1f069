// Builds the scenes that the scripts load, as Unity's scene files would: each field gets an object named after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Scenes
{
	// The current scene's prefabs, kept out of the scene until spawned.
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	/// <summary>
	/// Array sizes that Fill uses for GamePlayController's array fields, keyed by field name; a
	/// field not listed gets an empty array. levels needs 25 entries because GamePlay hangs the
	/// bottles of level L under levels[L - 1], and sounds needs 12 because GamePlay reads indexes 0
	/// to 11.
	/// </summary>
	static readonly Dictionary<string, int> gamePlaySizes = new Dictionary<string, int>
	{
		["levels"] = 25, ["objectivePenal"] = 25, ["mediumObjectivePenal"] = 25, ["HardObjectivePenal"] = 25,
		["AnalyticLevelComplete"] = 25, ["AnalyticLevelFail"] = 25, ["gamePlayText"] = 13, ["sounds"] = 12,
		["results"] = 6, ["victoryAniamtion"] = 8, ["stars"] = 3, ["soundMatchingText"] = 3, ["GunActive"] = 2,
		["desertEnviroment"] = 2, ["ArcadeLevels"] = 1,
	};

	/// <summary>
	/// Each key is the scene name that SceneManager.LoadScene receives, so the game level scene
	/// must be registered under "GamePlay 1", space included.
	/// </summary>
	public static void Register()
	{
		SceneManager.builders["Menu"] = Menu;
		SceneManager.builders["GamePlay 1"] = GamePlay;
		SceneManager.builders["Demo"] = Demo;
	}

	static void Menu()
	{
		// Every builder starts by clearing prefabs, so a scene only ever sees the prefabs it made
		// itself.
		prefabs.Clear();
		Fill(new GameObject("MenuController").AddComponent<MenuController>());
		var gui = Fill(new GameObject("MenuGui").AddComponent<MenuGui>());
		// These positions are set after Fill, because Fill is what creates the objects. Each focus
		// and unfocus pair shares one position: the demo pair at x 0.35 and the download pair at x
		// 0.65, both at y 0.4.
		gui.ProWeapons.transform.position = new Vector3(0.5f, 0.8f, 0);
		gui.demoUnfocus.transform.position = gui.demoFocus.transform.position = new Vector3(0.35f, 0.4f, 0);
		gui.downloadUnfocus.transform.position = gui.downloadFocus.transform.position = new Vector3(0.65f, 0.4f, 0);
	}

	static void Demo()
	{
		prefabs.Clear();
		var player = Prefab("Player");
		player.tag = "Player";
		// The weapons are made as children of the player in this order, so number key 1 selects
		// Pistol, key 2 Shotgun and key 3 Rifle.
		player.AddComponent<WeaponController>().weapons = new[] { "Pistol", "Shotgun", "Rifle" }.Select(n => Child(n, player)).ToArray();
		Engine.KeepOutOfScene(player);
		new GameObject("PlayerSpawner").AddComponent<PlayerSpawner>().prefab = player;
		Fill(new GameObject("DemoGui").AddComponent<DemoGui>());
	}

	static void GamePlay()
	{
		prefabs.Clear();
		// The scripts look these objects up by tag. GameObject.FindWithTag only returns active
		// objects, so they stay active.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("playerPoz") { tag = "playerPoz" };
		new GameObject("bombSound") { tag = "bombSound" }.AddComponent<AudioSource>();
		new GameObject("Ground") { tag = "Cube" }.AddComponent<Collider>();
		new GameObject("victoryTrigger") { tag = "victory" }.AddComponent<Collider>();
		var breakEffect = Prefab("breakEffect");

		// Made first, so their Start seeds the prefs that GamePlayController.Start reads.
		var music = new GameObject("GamePlayMusicController").AddComponent<GamePlayMusicController>();
		var sound = new GameObject("GamePlaySoundController").AddComponent<GamePlaySoundController>();
		var game = new GameObject("GamePlayController").AddComponent<GamePlayController>();
		// Gives one entry per level (25 copies). Easy is 60 s with 10 bullets, medium 45 s with 8
		// and hard 30 s with 6, which are the values the difficulty tests expect.
		int[] Table(int value) => Enumerable.Repeat(value, 25).ToArray();
		game.levelTime = Table(60);
		game.bullet = Table(10);
		game.MediumlevelTime = Table(45);
		game.Mediumbullet = Table(8);
		game.hardlevelTime = Table(30);
		game.hardbullet = Table(6);
		game.arcdaeModeTimer = 200;
		game.Rotatespeed = 2;
		// Fill skips fields that are already set, so it runs after the assignments above. Every
		// GameObject it creates starts inactive.
		Fill(game, gamePlaySizes);
		// These controls must be on when the level opens; Fill left them inactive.
		foreach (var shown in new[] { game.RemoveAdd, game.RemoveAdd2, game.RemoveAdd3, game.TabaToPlayBtn, game.objectivePenalOff,
			game.PauseButton, game.trackPad, game.GamePlaySettingBtn, game.enemyOFf, game.settingBtn, game.skipbtn })
			shown.SetActive(true);
		// All 75 objective panels become children of objectivePenalOff, so turning that one object
		// off hides them all through activeInHierarchy.
		foreach (var panel in game.objectivePenal.Concat(game.mediumObjectivePenal).Concat(game.HardObjectivePenal))
			panel.transform.parent = game.objectivePenalOff.transform;
		game.gunAnim.AddComponent<Animator>();
		// Builds playerOff/guns/gun0/model and playerOff/guns/gun1/model.
		var guns = Child("guns", game.playerOff);
		for (int g = 0; g < 2; g++)
			Child("model", Child("gun" + g, guns));

		// The HUD's texts, off until a script shows them.
		GameObject Hud(string name)
		{
			// HUD texts are children of the GamePlayController object.
			var text = Child(name, game.gameObject);
			text.SetActive(false);
			return text;
		}
		var cashText = Hud("cashText");
		// Makes three bottles per level, named "bottle{level}_{n}" (for example bottle2_1), which
		// is the name the tests use. With x = 2n - 4 they stand at x -2, 0 and 2, at z 10.
		for (int level = 1; level <= 25; level++)
			for (int n = 1; n <= 3; n++)
			{
				var bottle = Child("bottle" + level + "_" + n, game.levels[level - 1]);
				bottle.tag = "Finish";
				bottle.transform.position = new Vector3(2 * n - 4, 0, 10);
				bottle.AddComponent<Collider>();
				bottle.AddComponent<Rigidbody>();
				var health = bottle.AddComponent<Health>();
				// Each destroyed bottle adds 2 to the timer, which the tests check as a rise of
				// 1.8 to 2 seconds.
				health.addTime = 2;
				health.destroyEffect = breakEffect;
				health.cashText = cashText;
			}
		for (int n = 1; n <= 2; n++)
		{
			// ArcadeLevels has size 1, so both targets go under its only entry.
			var target = Child("target" + n, game.ArcadeLevels[0]);
			target.AddComponent<Collider>();
			target.AddComponent<HealthArcade>().destroyEffect = breakEffect;
		}

		// Both music controllers share clips out of game.sounds by index: 9 and 10 for music, 0 to
		// 7 and 11 for effects.
		music.MusicforLevleSelection = game.sounds[9];
		music.MusicforArcadeMode = game.sounds[10];
		// Fill(music) runs after the clips are assigned so it leaves them alone. It creates
		// soundSlider, which is then set to 1.
		Fill(music).soundSlider.value = 1;
		sound.goodShot = game.sounds[0];
		sound.AwesomeShot = game.sounds[1];
		sound.perfectShot = game.sounds[2];
		sound.ButtonClickSound = game.sounds[3];
		sound.lvlCompleteSound = game.sounds[4];
		sound.starSound = game.sounds[5];
		sound.penalSound = game.sounds[6];
		sound.lvlFailedSound = game.sounds[7];
		sound.WarningSound = game.sounds[11];
		Fill(sound).soundSlider.value = 1;
		foreach (var panelName in new[] { "ResumePanel", "SkipPanel" })
		{
			// The two panels are identical except for isResumePanel.
			var panel = new GameObject(panelName).AddComponent<UnityAdsRewardedButton>();
			panel.isResumePanel = panelName == "ResumePanel";
			panel.VideoPanel = game.watchVideoPopup;
			panel.GamePlay = game.gameplayOff;
			panel.PlayerWeapons = game.playerOff;
			panel.fire = game.fireButton;
			panel.SkipPenal = game.skipPenal;
			Fill(panel);
		}
		new GameObject("GoogleMobileAdsDemoScript").AddComponent<GoogleMobileAdsDemoScript>();
		new GameObject("InAppPurchaseHandler").AddComponent<InAppPurchaseHandler>();
		// fireButton was created by Fill(game) above, so this call has to come after it.
		Fill(game.fireButton.AddComponent<BulletControl>());
		Fill(new GameObject("Counter").AddComponent<Counter>());
		var late = new GameObject("lateBottle");
		late.AddComponent<MeshRenderer>();
		late.AddComponent<bottleInstantiateControl>();

		// The two bonuses sit one unit above and one unit below the centre bottle's line, at z 10.
		var bulletBonus = new GameObject("bulletBonus");
		bulletBonus.transform.position = new Vector3(0, 1, 10);
		bulletBonus.AddComponent<Collider>();
		var bulletIncrement = bulletBonus.AddComponent<BulletIncrement>();
		bulletIncrement.BulletText = Hud("BulletText");
		bulletIncrement.destroyEffect = breakEffect;
		var clock = new GameObject("clockBonus");
		clock.transform.position = new Vector3(0, -1, 10);
		clock.AddComponent<Collider>();
		var timerIncrement = clock.AddComponent<TimerIncrement>();
		timerIncrement.TimerText = Hud("TimerText");
		timerIncrement.destroyEffect = breakEffect;
		timerIncrement.addTime = 10;

		// Builds the prefab chain: bomb spawns explosion as its Effect, and explosion spawns
		// blastPiece. All three are kept out of the scene and registered in prefabs.
		var piece = Prefab("blastPiece");
		piece.AddComponent<Rigidbody>();
		var explode = Prefab("explosion").AddComponent<Explode>();
		explode.BlastPiece = piece;
		explode.amount = 5;
		explode.scale = 1;
		explode.force = 10;
		var bomb = Prefab("bomb").AddComponent<Explosive>();
		bomb.Effect = explode.gameObject;
		bomb.detonation = Explosive.Detonation.CollisionBased;
		bomb.damage = 100;
		bomb.force = 500;
		bomb.blastRadius = 5;
	}

	/// <summary>
	/// Registers the new object in prefabs under its name. Reusing a name replaces the earlier
	/// entry.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		Engine.KeepOutOfScene(prefab);
		return prefabs[name] = prefab;
	}

	static GameObject Child(string name, GameObject parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// Every unset object field gets a child named after it: a GameObject starts off, a component
	// on its own object; arrays get their size from sizes, or none.
	static T Fill<T>(T script, Dictionary<string, int> sizes = null) where T : Component
	{
		// DeclaredOnly means public fields inherited from a base class are never filled.
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Skips fields that are already set, so earlier assignments survive. Also skips fields
			// whose element type is not a Unity Object, such as ints, floats and strings.
			if (f.GetValue(script) != null || !typeof(Object).IsAssignableFrom(type))
				continue;
			if (!f.FieldType.IsArray)
			{
				f.SetValue(script, Make(type, f.Name, script.gameObject));
				continue;
			}
			int size = 0;
			// When sizes is null or the name is missing, size stays 0 and the field gets an empty
			// array rather than null.
			sizes?.TryGetValue(f.Name, out size);
			var array = Array.CreateInstance(type, size);
			for (int i = 0; i < size; i++)
				array.SetValue(Make(type, f.Name + "[" + i + "]", script.gameObject), i);
			f.SetValue(script, array);
		}
		return script;
	}

	/// <summary>
	/// For a component type, returns a new component on a new, active child. For GameObject,
	/// returns the child itself, switched off.
	/// </summary>
	static Object Make(Type type, string name, GameObject parent)
	{
		var o = Child(name, parent);
		if (type != typeof(GameObject))
			return o.AddComponent(type);
		o.SetActive(false);
		return o;
	}
}
