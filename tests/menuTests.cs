using UnityEngine;
using Xunit;

// Jobs 1-10: the intro comic and the houses menu.
public class menuTests : game
{
	[Fact]
	public void job01IntroComic()
	{
		Assert.Contains("music: comix0", start("comix"));
		// 360 frames play the whole comic, its sounds in this order, and then open menuMain.
		Assert.Matches("comix0Sound0[\\s\\S]*comix1Sound0[\\s\\S]*birdSound0[\\s\\S]*scene: menuMain", run("frames 360"));
		Assert.Equal(1, statistics.comixShown);
		start("comix");
		Assert.Contains("scene: menuMain", run("click skip"));
		// Skipping stops the comic music.
		Assert.False(find("music").audio.isPlaying);
		// Skipping does not count the comic as shown again.
		Assert.Equal(1, statistics.comixShown);
	}

	[Fact]
	public void job02MenuOpensWithCounters()
	{
		string played = start("levels", saved =>
		{
			saved.data[1] = 3;
			saved.data[6] = 8;
			saved.starsCount = 300;
			saved.crystalsCount = 2;
			saved.parachutesCount = 3;
			saved.disposableParachutes = 1;
			saved.timer = 65f;
		});
		Assert.Contains("music: levelMusic0", played);
		// The birds label adds every level's birds, 3 + 8 = 11; parachutes show 3 regular plus 1
		// disposable.
		Assert.Equal("11 300 2 4", text("birdsCollectedLabel") + " " + text("starsCollectedLabel") + " " + text("crystCollectedLabel") + " " + text("parachutesLabel"));
		// 11 birds open the house at index 1, which needs 10, but not the one at index 2.
		Assert.True(shows("build1Image") && shows("tapToPlay1") && !shows("buildBlocked1Image") && !shows("birds1Label"));
		Assert.True(shows("buildBlocked2Image") && shows("birds2Label") && shows("circle2Image") && !shows("build2Image") && !shows("tapToPlay2"));
		Assert.False(shows("noServerConnectionLabel"));
		run("offline", "frames 1");
		Assert.True(shows("timerLabel") && shows("noServerConnectionLabel"));
		// 65 seconds on the timer show as 1:05.
		Assert.Equal("1:05", text("timerLabel"));
	}

	[Fact]
	public void job03BrowseHouses()
	{
		start("levels");
		Assert.Contains("sfx: houseTurn0", run("click buttonTurnRight"));
		Assert.True(find("cameraMain").animation.isPlaying && find("cameraUI").animation.isPlaying);
		Assert.True(clickable("buildBlocked") && !clickable("build") && clickable("buttonTurnLeft"));
		// 70 frames let the camera's turn finish; at the first house the left button hides.
		run("frames 70", "click buttonTurnLeft", "frames 70");
		Assert.True(clickable("build") && !clickable("buildBlocked") && !shows("buttonTurnLeft") && !clickable("buttonTurnLeft"));
		// Four turns right reach the last house, where the right button hides.
		run("click buttonTurnRight", "click buttonTurnRight", "click buttonTurnRight", "click buttonTurnRight", "frames 70");
		Assert.True(clickable("buttonTurnLeft") && !shows("buttonTurnRight") && !clickable("buttonTurnRight"));
	}

	[Fact]
	public void job04OpenHouse()
	{
		start("levels", saved =>
		{
			saved.finish[0] = 1;
			saved.data[1] = saved.data[2] = 3;
			saved.data[3] = saved.data[4] = 52;
			saved.data[5] = 1;
		});
		run("click build");
		// Labels count from 1: index 0 shows 1 and index 5 shows 6, so a house holds six levels.
		Assert.Equal("1 6 3/3", text("level0Label") + " " + text("level5Label") + " " + text("level0BirdsLabel"));
		Assert.True(shows("starStats0Enabled") && shows("starStats1Enabled") && shows("starStats2Enabled"));
		Assert.True(clickable("level1IconEnabled") && clickable("level2IconDisabled") && !shows("level2IconEnabled"));
		Assert.False(clickable("build") || shows("tapToPlay0"));
	}

	[Fact]
	public void job05ChooseLevelAndBonus()
	{
		start("levels", saved => saved.starsCount = 300);
		Assert.Contains("sfx: click0", choose());
		Assert.Equal("Level 1", text("levelNumberLabel"));
		Assert.True(shows("wall") && clickable("playButton") && shows("bonus0Disabled") && !clickable("bonus0"));
		// "+" shows when none of this bonus is owned; one costs 100 stars, 300 to 200.
		Assert.Equal("+", text("bonus2CountLabel"));
		run("click bonus2");
		Assert.True(shows("bonus2TooltipLabel") && shows("bonus2Selection") && clickable("bonusBuy"));
		Assert.Equal("100", text("bonusPriceLabel"));
		Assert.Contains("sfx: buy0", run("click bonusBuy"));
		Assert.Equal("1 200", text("bonus2CountLabel") + " " + text("starsCollectedLabel"));
		run("click bonus2");
		Assert.True(shows("tapOnBonusLabel") && !shows("bonus2Selection") && !clickable("bonusBuy"));
		// Clicking the selected bonus again drops the selection to -1.
		Assert.Equal(-1, statistics.bonusSelected);
	}

	[Fact]
	public void job06Play()
	{
		start("levels", saved => saved.data[5] = 1);
		run("click build", "click level1IconEnabled");
		// The second icon plays level2.
		Assert.Contains("scene: level2", run("click playButton"));
		Assert.False(find("music").audio.isPlaying);
		Assert.Contains("music: levelMusic1", run("frames 1"));
	}

	[Fact]
	public void job07Back()
	{
		start("levels");
		// Escape works as the back button at every depth.
		run("click buttonBuy", "key Escape");
		Assert.True(!shows("store") && clickable("build") && clickable("buttonTurnRight") && clickable("buttonBuy"));
		choose();
		run("click buttonBuy", "click buttonBack");
		Assert.True(!shows("store") && shows("wall") && clickable("playButton"));
		run("key Escape");
		Assert.True(!shows("wall") && clickable("level0IconEnabled"));
		run("key Escape");
		Assert.False(shows("level0IconEnabled"));
		Assert.Contains("scene: menuMain", run("click buttonBack"));
	}

	[Fact]
	public void job08MenuStore()
	{
		start("levels", saved => saved.crystalsCount = 4);
		run("click buttonBuy");
		Assert.True(shows("tab0On") && clickable("buyParachutes1Button") && clickable("tab1Off") && !clickable("buttonBuy"));
		Assert.Contains("sfx: buy0", run("click buyParachutes1Button"));
		// Three crystals buy ten disposable parachutes: 4 to 1 crystals, 5 + 10 = 15 parachutes.
		Assert.Equal("1 15", text("crystCollectedLabel") + " " + text("parachutesLabel"));
		run("click tab1Off");
		Assert.True(shows("tab1On") && clickable("buyCrystals0Button") && !shows("parachute0Icon"));
		// An unpaid store purchase leaves the crystals unchanged.
		Assert.Contains("unibill: jumpycat.crystals.smallpack not paid", run("click buyCrystals0Button"));
		run("click tab2Off");
		Assert.Equal("5 sec. 100", text("bonus0TimeLabel") + " " + text("upgrade0Label"));
		Assert.True(shows("tab2On") && shows("bubble00Off") && !shows("bubble00On"));
		Assert.Contains("buyStarsButton has no enabled collider", run("click buyStarsButton"));
		run("click upgrade0Button");
		Assert.True(shows("storeStarPanel") && shows("notEnoughStarsLabel") && clickable("buyStarsButton"));
		// One crystal buys 250 stars, and the 100-star upgrade then leaves 150.
		Assert.Contains("sfx: buy0", run("click buyStarsButton"));
		Assert.Equal("0 250", text("crystCollectedLabel") + " " + text("starsCollectedLabel"));
		Assert.Contains("sfx: buy0", run("click upgrade0Button"));
		Assert.Equal("150 6 sec. 200", text("starsCollectedLabel") + " " + text("bonus0TimeLabel") + " " + text("upgrade0Label"));
		Assert.True(shows("bubble00On") && !shows("bubble00Off"));
		start("levels");
		// A fresh start shows the purchases were saved.
		Assert.Equal(10, statistics.disposableParachutes);
		Assert.Equal(1, statistics.bonusUpgrade[0]);
	}

	[Fact]
	public void job09BackFromLevel()
	{
		start("level8", saved =>
		{
			tutored(saved);
			saved.data[1] = 10;
			saved.data[35] = 1;
		});
		crash();
		Assert.Contains("scene: levels", run("click buttonBack"));
		run("frames 1");
		// Back from level 8 turns the menu to the house whose first level is 7.
		Assert.Equal(7.5f, at("cameraMain").x);
		Assert.True(clickable("level1IconEnabled") && !clickable("level2IconEnabled"));
		Assert.Equal("7", text("level0Label"));
		start("level6", tutored);
		win();
		run("click buttonForward", "frames 1");
		// Level 6 is the last of house 1, so forward turns the camera on to the next house without
		// the wall.
		Assert.True(find("cameraMain").animation.isPlaying);
		Assert.False(shows("wall"));
	}

	[Fact]
	public void job10MenuScenery()
	{
		start("levels");
		AnimationState cloud = find("cloud0Image").animation["cloud0Move"];
		// The cloud is set just before the end of its loop, so the loop restarts with a new speed
		// within two frames.
		cloud.time = cloud.length - 0.001f;
		run("frames 2");
		Assert.True(find("cloud0Image").animation.isPlaying);
		Assert.InRange(cloud.speed, 0.5f, 0.7f);
		// The hidden picture needs 100 taps and hides again after 360 frames.
		for (int i = 0; i < 99; i++)
			run("tap build");
		Assert.False(shows("hiddenPicture"));
		run("tap build");
		Assert.True(shows("hiddenPicture"));
		run("frames 360");
		Assert.False(shows("hiddenPicture"));
	}
}
