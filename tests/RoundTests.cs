/*
 * Plays a level to its two failing endings, running out of bullets and running out of time. Each
 * ending first offers the rewarded video before the fail panel appears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void FireButtonSpendsTheRoundsBulletsUntilTheOutOfBulletsEnding()
	{
		StartLevel(1);
		Button("ok");
		Assert.False(On("LevelFailed"));
		// Each of the ten shots takes one bullet, and the video offer must not appear before the
		// last one.
		for (int shot = 1; shot <= 10; shot++)
		{
			Assert.False(On("watchVideoPopup"));
			Obj("fireButton").GetComponent<BulletControl>().OnPointerDown(null);
			Frame();
			Assert.Equal(10 - shot, Weapon.bulletCounter);
		}
		Wait(0.5f);
		Assert.True(On("watchVideoPopup"));

		// Declining the video shows the out-of-bullets text two seconds later. Four seconds after
		// that, the fail panel appears with every result object shown.
		Button("cancel");
		Wait(2);
		Assert.False(On("watchVideoPopup"));
		Assert.True(On("BulletFinishText"));
		Wait(4);
		Assert.True(On("LevelFieldPenal") && On("LevelFiled") && On("failButton"));
		Assert.All(Game.results, r => Assert.True(r.activeSelf));
	}

	[Fact]
	public void TimeUpOffersTheVideoThenFailsByItself()
	{
		StartLevel(1);
		Button("ok");
		// 61 seconds is just past the 60-second level clock. Seven seconds later the offer closes
		// by itself, and the fail panel follows.
		Wait(61);
		Assert.True(On("watchVideoPopup") && On("TimeOutText"));
		Assert.False(On("fireButton"));
		Wait(7);
		Assert.False(On("watchVideoPopup"));
		Wait(3);
		Assert.True(On("LevelFieldPenal") && On("skipbtn"));
		Assert.False(On("gameOver"));
		Assert.Equal("0", Text("gamePlayText[7]"));
	}
}
