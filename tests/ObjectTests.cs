/*
 * Drives the arcade mode, the bonus and bomb objects, and the menu and demo scenes through the
 * GameTest helpers, which load scenes, send messages, press buttons, step frames and advance time.
 * Each test starts from a fresh scene load. It then reads static game state, PlayerPrefs and the
 * live object list to check what each step did. The arcade tests share StartArcade, which reaches
 * the round through the menu.
 */
using System.Linq;
using ControlFreak2;
using UnityEngine;
using Xunit;

public class ArcadeTests : GameTest
{
	/// <summary>
	/// Both arcade tests use this so that each starts from the same menu path: pick arcade mode by
	/// message, then confirm with the ok button.
	/// </summary>
	static void StartArcade()
	{
		Load("Menu");
		Send("MenuController", "OnButtonPressed", "arcade");
		Button("ok");
	}

	[Fact]
	public void ArcadeRoundEndsWithItsHighScoreCashAndGameOver()
	{
		StartArcade();
		Assert.True(On("ArcadeLevels[0]") && On("ArcadeObjective"));
		Assert.False(On("levels[0]") || On("enemyOFf"));
		Assert.Equal("Tap To Play", Text("gamePlayText[12]"));
		// The arcade clock starts at 200 seconds, and the range allows for the small amount of
		// time the start-up frames take.
		Assert.InRange(GamePlayController.timer, 199.9f, 200);
		GamePlayController.score = 250;
		// Waiting 200.5 seconds runs out the 200-second clock and brings up the video offer.
		// Another 10.5 seconds with no answer ends the round.
		Wait(200.5f);
		Assert.True(On("watchVideoPopup"));
		Wait(10.5f);
		Assert.True(On("gameOver"));
		Assert.False(On("LevelFiled") || On("skipbtn"));
		// With the score set to 250, the end of the round stores it as the arcade high score,
		// shows it in the result text and leaves Cash at 150.
		Assert.Equal(250, PlayerPrefs.GetInt("ArcadeHighScore"));
		Assert.Equal("250", Text("gamePlayText[7]"));
		Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void DestroyedTargetFailsTheRoundAndStopsTheWheels()
	{
		StartArcade();
		var bomb = Obj("bombSound").GetComponent<AudioSource>();
		// Sound effects are turned off first, so the bomb sound must stay silent when target1
		// breaks.
		Send("GamePlaySoundController", "bgSound", 0);
		Send("target1", "ReduceHealth", 100);
		Assert.False(bomb.isPlaying);
		Assert.Null(Obj("target1"));

		Send("GamePlaySoundController", "bgSound", 1);
		// The fail flag is cleared by hand, so the next check proves that target2's destruction
		// set it again.
		HealthArcade.isFaild = false;
		Send("target2", "ReduceHealth", 100);
		Assert.True(bomb.isPlaying && HealthArcade.isFaild);
		Assert.False(WheelParent.timeScale || WheelMOve.wheelMove);
		// One break effect is spawned per destroyed target, so two targets give two clones.
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "breakEffect(Clone)"));
	}
}

public class BonusAndBombTests : GameTest
{
	[Fact]
	public void BulletBonusAddsThreeAndClockAddsItsTime()
	{
		StartLevel(1);
		Button("ok");
		Send("bulletBonus", "ReduceHealth", 100);
		// A level starts with 10 bullets, as the round tests show, so the bonus's three bring the
		// counter to 13.
		Assert.Equal(13, Weapon.bulletCounter);
		Assert.Null(Obj("bulletBonus"));
		float time = GamePlayController.timer;
		Send("clockBonus", "ReduceHealth", 100);
		// The clock bonus adds 10 seconds, and the range allows for float rounding.
		Assert.InRange(GamePlayController.timer, time + 9.9f, time + 10);
		Assert.Null(Obj("clockBonus"));
		// The 60-second level clock is a little under 60 after start-up. Adding 10 makes it just
		// under 70, which displays as one minute nine seconds.
		Assert.Equal("01 : 09", Text("gamePlayText[1]"));
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "breakEffect(Clone)"));
	}

	[Fact]
	public void BombSlowsTimeThenDetonatesOnItsTimeOrOnContact()
	{
		StartLevel(1);
		Button("ok");
		var pushed = Obj("bottle1_1").GetComponent<Rigidbody>();
		// The bomb is placed 10 units ahead, and its first frame drops the time scale to 0.03.
		// After one second the scale is 0.5, and by seven seconds the bomb has gone off on its
		// own.
		Object.Instantiate(Scenes.prefabs["bomb"], new Vector3(0, 0, 10), Quaternion.identity);
		Frame();
		Assert.Equal(0.03f, Time.timeScale);
		Wait(1);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.NotNull(Obj("bottle1_1"));
		Wait(6);
		Assert.Null(Obj("bomb(Clone)"));
		// The blast clears the clock bonus and sets the score text to 0. The bullet bonus's three
		// also stay counted, giving 13, and the nearby bottle is pushed with a force of 500.
		Assert.Equal("0", Text("gamePlayText[2]"));
		Assert.Null(Obj("clockBonus"));
		Assert.Equal(13, Weapon.bulletCounter);
		Assert.Equal(500, pushed.explosionForce);
		Assert.NotNull(Obj("explosion(Clone)"));

		// A second bomb, far from the first, is made to touch the ground through a hand-built
		// collision. Contact detonates it on the next frame, restores normal time and switches the
		// player off.
		var bomb = Object.Instantiate(Scenes.prefabs["bomb"], new Vector3(50, 0, 0), Quaternion.identity);
		Frame();
		bomb.SendMessage("OnCollisionEnter", new Collision { gameObject = Obj("Ground") });
		Frame();
		Assert.Null(Obj("bomb(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(JsController.isPlayerOFF);
	}

	[Fact]
	public void BlastPiecesAreScatteredAndRemoved()
	{
		StartLevel(1);
		Button("ok");
		Object.Instantiate(Scenes.prefabs["explosion"], new Vector3(0, 0, 0), Quaternion.identity);
		Frame();
		var pieces = Engine.Objects.Where(o => o.name == "blastPiece(Clone)").ToArray();
		// The explosion spawns five pieces, each scaled between a third and full size and pushed
		// with a force of 10.
		Assert.Equal(5, pieces.Length);
		Assert.All(pieces, p => Assert.InRange(p.transform.localScale.x, 1 / 3f, 1));
		Assert.All(pieces, p => Assert.Equal(10, p.GetComponent<Rigidbody>().explosionForce));
		// The explosion object is gone after 3.1 seconds while its pieces outlast it. By 5.1
		// seconds the pieces are removed as well.
		Wait(3.1f);
		Assert.Null(Obj("explosion(Clone)"));
		Assert.NotNull(Obj("blastPiece(Clone)"));
		Wait(2);
		Assert.Null(Obj("blastPiece(Clone)"));
	}

	[Fact]
	public void LateBottleShowsAfterTwelveSeconds()
	{
		StartLevel(1);
		var mesh = Obj("lateBottle").GetComponent<MeshRenderer>();
		Button("ok");
		// The checks at 11.5 and 12.5 seconds after ok bracket the 12-second delay.
		Wait(11.5f);
		Assert.False(mesh.enabled);
		Wait(1);
		Assert.True(mesh.enabled);
	}

	[Fact]
	public void CounterTurnsOnBombsAndOffWatermelons()
	{
		StartLevel(1);
		Assert.True(On("bombmanager"));
		Assert.False(On("watermillonmanger"));
	}
}

public class MenuAndDemoTests : GameTest
{
	[Fact]
	public void MenuIconsFadeInFocusOnHoverAndOpenTheirTargets()
	{
		Load("Menu");
		var gui = Obj("MenuGui").GetComponent<MenuGui>();
		// The demo icon starts almost transparent, and the icons reach half opacity within five
		// seconds.
		Assert.InRange(gui.demoUnfocus.color.a, 0, 0.1f);
		Wait(5);
		Assert.Equal(0.5f, gui.downloadUnfocus.color.a);

		// This pointer position lies over the download icon, as the focus checks show, and the
		// click is checked through the logged OpenURL call.
		CF2Input.mousePosition = new Vector3(832, 288, 0);
		Frame();
		Assert.True(gui.downloadFocus.enabled && gui.demoUnfocus.enabled);
		Assert.False(gui.downloadUnfocus.enabled || gui.demoFocus.enabled);
		CF2Input.Click();
		Frame();
		Assert.Contains("OpenURL https://store.example/publisher", log.ToString());

		// A click at the second position opens the demo scene, and the presence of DemoGui proves
		// the switch.
		CF2Input.mousePosition = new Vector3(448, 288, 0);
		CF2Input.Click();
		Frame();
		Assert.NotNull(Obj("DemoGui"));
	}

	[Fact]
	public void DemoShowsTheWeaponInHandAndChangesItByNumberKey()
	{
		Load("Demo");
		var gui = Obj("DemoGui").GetComponent<DemoGui>();
		// The demo starts with the pistol, matching the first weapon description, and with fixed
		// font sizes for its three labels.
		Assert.Equal(("Pistol", Strings.weaponDesc[0], Strings.animNote), (gui.weapon.text, gui.description.text, gui.animText.text));
		Assert.Equal((32, 20, 16), (gui.weapon.fontSize, gui.description.fontSize, gui.animText.fontSize));

		// Key 2 selects the second weapon. Two frames are stepped before the checks, after which
		// only that weapon's object is active on the player.
		CF2Input.PressKey(KeyCode.Alpha2);
		Frame();
		Frame();
		Assert.Equal(("Shotgun", Strings.weaponDesc[1]), (gui.weapon.text, gui.description.text));
		var player = Obj("Player(Clone)").GetComponent<WeaponController>();
		Assert.Equal(new[] { false, true, false }, player.weapons.Select(w => w.activeSelf));

		CF2Input.PressKey(KeyCode.Escape);
		Frame();
		Frame();
		Assert.NotNull(Obj("MenuGui"));
	}

	[Fact]
	public void SpawnerSpawnsThePlayerAndLocksTheCursorOnClick()
	{
		// The cursor lock is cleared before loading, so the later check shows that the demo set
		// it. It is cleared again to show that a click locks it once more.
		CFScreen.lockCursor = false;
		Load("Demo");
		// Loading must leave exactly one player clone, and it must carry the Player tag.
		Assert.Single(Engine.Objects, o => o.name == "Player(Clone)" && o.tag == "Player");
		Assert.True(CFScreen.lockCursor);
		CFScreen.lockCursor = false;
		CF2Input.Click();
		Frame();
		Assert.True(CFScreen.lockCursor);
	}
}
