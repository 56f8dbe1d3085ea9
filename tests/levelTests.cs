using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 11-21: the levels.
public class levelTests : game
{
	static string animation(string name)
	{
		return find(name).GetComponent<SkeletonAnimation>().state.ToString();
	}

	// The bonus that flies in the level after enough wins.
	static GameObject flyingBonus()
	{
		// Yields null when none of the four is shown.
		return new[] { "elixirBonus", "magnetBonus", "dragchuteBonus", "parachuteBonus" }.Select(find).FirstOrDefault(one => one.renderer.enabled);
	}

	[Fact]
	public void job11LevelStart()
	{
		start("levels", saved =>
		{
			// Three saved wins bring out the flying bonus; two dragchutes fill the bonus button's
			// count.
			saved.bonusCount[2] = 2;
			saved.wins = 3;
		});
		choose(2);
		string played = run("click playButton");
		// During the countdown the pause button takes no clicks.
		Assert.Contains("buttonPause has no enabled collider", run("click buttonPause"));
		played += run("frames 20");
		Assert.Contains("music: levelMusic1", played);
		Assert.Contains("sfx: go0", played);
		Assert.Equal("3", text("countdownLabel"));
		Assert.False(clickable("buttonPause") || shows("buttonPause"));
		Assert.True(clickable("buttonBonus") && shows("bonus2") && shows("crystalImage"));
		Assert.Equal("2", text("bonusCountLabel"));
		Assert.NotNull(flyingBonus());
		// Once the flying bonus is earned the win count starts again at zero.
		Assert.Equal(0, statistics.wins);
		// The countdown reads "3" at 20 frames, "2" at 80 and "Go!" at 260; by 280 pause works.
		run("frames 60");
		Assert.Equal("2", text("countdownLabel"));
		run("frames 180");
		Assert.Equal("Go!", text("countdownLabel"));
		run("frames 20");
		Assert.True(clickable("buttonPause") && !shows("countdownLabel"));
	}

	[Fact]
	public void job12FlightAndSteering()
	{
		start("level1", saved =>
		{
			tutored(saved);
			saved.wins = 3;
		});
		run("press buttonTurnRight", "frames 4");
		Assert.Equal("turn", animation("catBasic"));
		// Four frames of turning move the cat 0.3 to 0.7 from x = 0.
		Assert.InRange(cat.x, 0.3f, 0.7f);
		run("release buttonTurnRight");
		Assert.Equal("fly", animation("catBasic"));
		float x = cat.x;
		run("key LeftArrow", "frames 2", "keyup LeftArrow");
		Assert.True(cat.x < x);
		place("catBasic", -3.1f, -37f);
		run("press buttonTurnLeft", "frames 3", "release buttonTurnLeft");
		// From -3.1 a left turn stops at -3.15, the left edge.
		Assert.Equal(-3.15f, cat.x);
		place("catBasic", 0f, -37f);
		float camera = at("cameraUI").y;
		string played = fallTo(at("crystalImage").y - 1f);
		Assert.Contains("sfx: birdCollect0", played);
		Assert.Contains("feathersBlue: emit", played);
		Assert.Contains("starCatchSound: starCatch0", played);
		Assert.Contains("sfx: bigStarCatch0", played);
		Assert.Contains("sfx: crystalCatch0", played);
		// The way from the start to the crystal holds 3 birds and 52 stars.
		Assert.Equal("3 52", text("birdsCollectedLabel") + " " + text("starsCollectedLabel"));
		Assert.False(shows("crystalImage"));
		// The camera follows the cat, moving down by exactly as much as the cat fell from -37.
		Assert.Equal(-37f - cat.y, camera - at("cameraUI").y, 3);
		GameObject bonus = flyingBonus();
		place("catBasic", bonus.transform.position.x, bonus.transform.position.y);
		Assert.Contains("sfx: crystalCatch0", run("frames 1"));
		Assert.False(shows(bonus.name));
	}

	[Fact]
	public void job13Crash()
	{
		start("level1", saved =>
		{
			tutored(saved);
			saved.disposableParachutes = 1;
		});
		// The flowers break before the cat does, and the lose sound comes last.
		Assert.Matches("flowersCrush0[\\s\\S]*catCrush0[\\s\\S]*lose0", crash());
		// The disposable parachute is spent first (1 to 0); the regular five stay until the next
		// crash, which leaves 4.
		Assert.Equal("5 0", statistics.parachutesCount + " " + statistics.disposableParachutes);
		Assert.True(shows("youHaveLostLabel") && shows("tryAgainLabel") && clickable("buttonTryAgainReplay") && clickable("buttonBuy") && clickable("buttonBack"));
		run("click buttonTryAgainReplay");
		crash();
		Assert.Equal(4, statistics.parachutesCount);
		Assert.Equal("4", text("parachutesLabel"));
	}

	// Each first time: the game stops with the hint until the obstacle is tapped.
	[Theory]
	[InlineData("plank", "plank", "tapToThePlankLabel", "plankDestroy0", 0, 1, 1, 1)]
	[InlineData("rags", "rags", "tapToRagsLabel", "ragsSwipe0", 1, 0, 1, 1)]
	[InlineData("paper", "paperCat", "tapToThePaperLabel", "paperDestroy0", 1, 1, 0, 1)]
	[InlineData("bucket", "bucket", "tapToTheBirdLabel", "bucketClick0", 1, 1, 1, 0)]
	public void job14TapObstacles(string obstacle, string tapped, string hint, string clip, int plank, int rags, int paper, int bucket)
	{
		start("level1", saved =>
		{
			saved.tappedToPlank = plank;
			saved.tappedToRags = rags;
			saved.tappedToPaper = paper;
			saved.tappedToBucket = bucket;
		});
		// 5.5 above the obstacle, so 90 frames bring the cat to the point where the hint stops the
		// game.
		place("catBasic", 0f, at(obstacle).y + 5.5f);
		run("frames 90");
		float stopped = cat.y;
		run("frames 10");
		Assert.Equal(stopped, cat.y);
		Assert.True(shows(hint));
		Assert.Contains("sfx: " + clip, run("tap " + tapped, "frames 2"));
		Assert.False(shows(hint) || shows(tapped));
		Assert.True(cat.y < stopped);
		// The tap sets the one unset flag to 1, so all four add up to 4.
		Assert.Equal(4, statistics.tappedToPlank + statistics.tappedToRags + statistics.tappedToPaper + statistics.tappedToBucket);
	}

	[Fact]
	public void job15BonusesInFlight()
	{
		start("levels", saved => saved.bonusCount[2] = 1);
		choose(2);
		run("click playButton", "frames 1");
		Assert.Contains("sfx: bonusActivate0", run("click buttonBonus"));
		Assert.Equal(0, statistics.bonusCount[2]);
		Assert.Equal("0", text("bonusCountLabel"));
		Assert.False(shows("buttonBonus") || clickable("buttonBonus"));
		place("catBasic", 0f, -10f);
		run("frames 40");
		Assert.True(shows("dragchute"));
		float from = cat.y;
		run("frames 10");
		// The dragchute halves the fall: 10 frames at 0.135 each give 1.35, halved to 0.675.
		Assert.Equal(from - 10 * 0.135f * 0.5f, cat.y, 2);
		run("frames 300");
		Assert.False(shows("dragchute"));
		from = cat.y;
		run("frames 10");
		// After the dragchute the same 10 frames fall the full 1.35.
		Assert.Equal(from - 10 * 0.135f, cat.y, 2);
	}

	[Fact]
	public void job16Win()
	{
		start("level1", tutored);
		fallTo(at("starBig").y - 1f);
		string played = win();
		Assert.Matches("win0[\\s\\S]*catHappy0", played);
		Assert.Contains("sfx: starEarn0 (x3)", played);
		Assert.True(shows("youWinLabel") && clickable("buttonForward") && clickable("buttonReplay") && clickable("buttonBack"));
		Assert.Equal("820", text("totalScoreLabel"));
		Assert.True(shows("starLeftEarned") && shows("starMiddleEarned") && shows("starRightEarned"));
		Assert.Equal(1, statistics.finish[0]);
		Assert.Equal(1, statistics.levelAnalytics[0, 0]);
		Assert.Contains("scene: levels", run("click buttonForward"));
		// data holds five entries per level: open flag, birds, all birds, stars, all stars;
		// data[5] = 1 opens level 2.
		Assert.Equal(new[] { 1, 3, 3, 52, 52, 1 }, statistics.data.Take(6));
		Assert.Equal(52, statistics.starsCount);
		run("frames 1");
		Assert.True(shows("wall") && clickable("playButton"));
		Assert.Equal("Level 2", text("levelNumberLabel"));
	}

	[Fact]
	public void job17Pause()
	{
		start("level1", tutored);
		place("catBasic", 0f, 0f);
		run("frames 260");
		Assert.Contains("sfx: click0", run("click buttonPause"));
		float paused = cat.y;
		run("frames 10");
		Assert.Equal(paused, cat.y);
		// Pause stops time by setting timeScale to 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("ButtonResume", find("buttonPause").GetComponent<UISprite>().spriteName);
		Assert.True(shows("pauseLabel") && clickable("buttonHomeP") && clickable("buttonReplayP"));
		run("click buttonPause");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("ButtonPause", find("buttonPause").GetComponent<UISprite>().spriteName);
		Assert.False(shows("pauseLabel") || clickable("buttonHomeP"));
		Assert.True(cat.y < paused);
		run("click buttonPause");
		Assert.Contains("scene: levels", run("click buttonReplayP"));
		run("frames 1");
		// Leaving through replay must put timeScale back to 1, or the menu would stay frozen.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(shows("wall"));
		Assert.Equal("Level 1", text("levelNumberLabel"));
		start("level1", tutored);
		place("catBasic", 0f, 0f);
		run("frames 260", "click buttonPause");
		Assert.Contains("scene: levels", run("click buttonHomeP"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void job18Replay()
	{
		start("level1", tutored);
		fallTo(at("bird").y - 1f);
		crash();
		Assert.Contains("sfx: click0", run("click buttonTryAgainReplay"));
		// Replay puts the cat back at -37, allowing up to 0.4 of fall in the frame run since.
		Assert.InRange(cat.y, -37f, -36.6f);
		Assert.Equal(0f, cat.x);
		// The camera sits 1.6 below the cat at the start.
		Assert.Equal(-1.6f, at("cameraUI").y - cat.y, 3);
		Assert.Equal("fly", animation("catBasic"));
		Assert.Equal("0", text("birdsCollectedLabel"));
		Assert.Equal(Quaternion.identity, find("catBasic").transform.localRotation);
		Assert.True(shows("bird") && shows("windowFlowers") && clickable("buttonTurnLeft"));
		Assert.False(shows("youHaveLostLabel") || shows("tryAgainLabel") || clickable("buttonTryAgainReplay") || shows("catGameOver"));
		// Replay spends a parachute: 5 becomes 4.
		Assert.Equal(4, statistics.parachutesCount);
		win();
		run("click buttonReplay");
		Assert.InRange(cat.y, -37f, -36.6f);
		Assert.False(shows("youWinLabel") || shows("starLeftEarned") || clickable("buttonForward") || shows("catFinish"));
		// A win that earns a flying bonus (the seed draws three wins until the next bonus, and the magnet) in a level built with the dragchute bonus alone.
		start("level1", saved =>
		{
			tutored(saved);
			saved.wins = 2;
		});
		// The other three bonuses are renamed so only the dragchute bonus can be found.
		find("elixirBonus").name = find("magnetBonus").name = find("parachuteBonus").name = "missingBonus";
		win();
		UnityEngine.Random.seed = 4;
		run("click buttonReplay");
		Assert.True(shows("dragchuteBonus"));
		Assert.Equal(3, statistics.maxWins);
	}

	[Fact]
	public void job19LevelStore()
	{
		start("level1", saved =>
		{
			tutored(saved);
			saved.starsCount = 150;
			saved.crystalsCount = 1;
		});
		crash();
		run("click buttonBuy");
		Assert.True(shows("tab0On") && clickable("buyParachutes0Button") && clickable("tab2Off"));
		Assert.False(shows("youHaveLostLabel") || clickable("buttonTryAgainReplay") || clickable("buttonBuy"));
		Assert.Contains("sfx: buy0", run("click buyParachutes0Button"));
		// One crystal buys three parachutes: 4 left after the crash become 7.
		Assert.Equal("0 7", text("crystCollectedLabel") + " " + text("parachutesLabel"));
		run("click tab2Off");
		Assert.Equal("100", text("upgrade0Label"));
		Assert.Contains("sfx: buy0", run("click upgrade0Button"));
		// The first upgrade costs 100 stars (150 to 50), adds a second (5 to 6) and doubles the
		// next price to 200.
		Assert.Equal("50 6 sec. 200", text("starsCollectedLabel") + " " + text("bonus0TimeLabel") + " " + text("upgrade0Label"));
		Assert.True(shows("bubble00On") && !shows("bubble01On"));
		run("click buttonBack");
		Assert.False(shows("store") || shows("tab2On"));
		Assert.True(shows("youHaveLostLabel") && clickable("buttonTryAgainReplay") && clickable("buttonBuy"));
	}

	[Fact]
	public void job20ProgressPersists()
	{
		start("level1", tutored);
		fallTo(at("bird").y - 1f);
		win();
		run("click buttonForward");
		start("levels");
		Assert.Equal("1", text("birdsCollectedLabel"));
		run("click build");
		Assert.Equal("1/3", text("level0BirdsLabel"));
		Assert.True(clickable("level1IconEnabled"));
		statistics.parachutesCount = 4;
		// Half a second left on the refill timer, so 31 frames bring one parachute back; at 5 the
		// timer hides.
		statistics.timer = 0.5f;
		run("frames 31");
		Assert.Equal(5, statistics.parachutesCount);
		Assert.Equal("5", text("parachutesLabel"));
		Assert.False(shows("timerLabel"));
	}

	[Fact]
	public void job21LevelScenery()
	{
		start("level1", saved =>
		{
			tutored(saved);
			saved.wins = 3;
		});
		GameObject bonus = flyingBonus();
		Vector3 bonusAt = bonus.transform.localPosition, star = find("star").transform.localScale;
		// vertex 3's x is kept to see later that the paper mesh bends.
		float paperAt = at("paper").y, skew = find("paperCat").GetComponent<MeshFilter>().mesh.vertices[3].x;
		place("catBasic", 0f, paperAt + 10f);
		string played = run("frames 10");
		Assert.True(find("star").transform.localScale.x < star.x);
		Assert.NotEqual(skew, find("paperCat").GetComponent<MeshFilter>().mesh.vertices[3].x);
		Assert.True(at("paper").y < paperAt);
		Assert.NotEqual(bonusAt, bonus.transform.localPosition);
		Assert.Contains("bonusShuriken: emit 15", played);
		// The button zone stays a fixed 3.1698 * 800 / 480 + 0.6736, about 5.957, below the cat.
		Assert.Equal(cat.y - (3.1698f * 800 / 480 + 0.6736f), at("buttonsZone").y, 3);
		Assert.Equal(at("buttonPause"), at("timerPause"));
		// Reloading the level must not add second copies of the sound objects.
		run("load level1", "frames 1");
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), one => one.name == "catWireSound");
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), one => one.name == "starCatchSound");
	}
}
