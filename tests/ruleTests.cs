/*
 * Drives game scenes through the base class helpers and asserts how the game keeps its rules:
 * refused clicks, purchase limits, records saved after a win, bird thresholds, obstacle crashes
 * and bonus effects. Each test seeds the save through the callback given to start, sends commands
 * to run as strings, then checks visibility, clickability, label text and the statistics object.
 * run returns output text, so several asserts search it for scene loads and sound names. Some
 * tests set statistics fields mid-scene and expect the running scene to react.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and error paths that the jobs rest on.
public class ruleTests : game
{
	/// <summary>
	/// A click on an object with a disabled collider is refused with a message in run's output and
	/// changes nothing: the scene stays levels and bonusSelected keeps -1.
	/// </summary>
	[Fact]
	public void clickRefusedOnDisabledCollider()
	{
		start("levels");
		Assert.Contains("playButton has no enabled collider", run("click playButton"));
		Assert.Equal("levels", Application.loadedLevelName);
		// Even after choose, bonus0 must stay refused and show no selection or tooltip.
		choose();
		Assert.Contains("bonus0 has no enabled collider", run("click bonus0"));
		Assert.False(shows("bonus0Selection") || shows("bonus0TooltipLabel"));
		Assert.Equal(-1, statistics.bonusSelected);
	}

	// Stars (1 crystal) and parachutes (3 crystals) with too few crystals open the "not enough crystals" form.
	[Theory]
	[InlineData("levels")]
	[InlineData("level1")]
	public void tooFewCrystals(string scene)
	{
		// For level1 the cat is crashed first, after which the same store clicks must behave as in
		// levels.
		start(scene, tutored);
		if (scene != "levels")
			crash();
		run("click buttonBuy", "click tab2Off", "click upgrade0Button");
		// Upgrade 0 costs 250 stars, and with none saved the star panel opens instead of buying.
		Assert.True(shows("storeStarPanel") && shows("notEnoughStarsLabel") && clickable("buyStarsButton"));
		Assert.Equal("250", text("starCountLabel"));
		run("click buyStarsButton");
		// The star purchase fails too: the crystals form replaces the star panel and starsCount
		// stays 0.
		Assert.True(shows("storePanel") && shows("notEnoughCrystalsLabel") && clickable("buyCrystalsButton") && !shows("storeStarPanel"));
		Assert.Equal(0, statistics.starsCount);
		run("click close");
		Assert.False(shows("storePanel") || shows("notEnoughCrystalsLabel") || clickable("close"));
		int parachutes = statistics.parachutesCount;
		// Two crystals are one short of the three a parachute pack costs, so the form opens and
		// the count stays 2.
		statistics.crystalsCount = 2;
		run("click tab0Off", "click buyParachutes1Button");
		Assert.True(shows("notEnoughCrystalsLabel") && clickable("close"));
		Assert.Equal(2, statistics.crystalsCount);
		// The total of parachutesCount and disposableParachutes must be unchanged, whichever of
		// them a purchase would feed.
		Assert.Equal(parachutes, statistics.parachutesCount + statistics.disposableParachutes);
	}

	/// <summary>
	/// bonusBuy refuses at nine of a bonus and, below that, with too few stars opens the wall star
	/// panel.
	/// </summary>
	[Fact]
	public void bonusBuyNeedsStarsAndStopsAtNine()
	{
		start("levels", saved =>
		{
			saved.bonusCount[2] = 9;
			saved.starsCount = 50;
			saved.crystalsCount = 1;
		});
		choose(2);
		run("click bonusBuy");
		Assert.True(shows("youHaveMaximumLabel") && !shows("bonus2Label") && !shows("wallStoreStarPanel"));
		Assert.Equal(9, statistics.bonusCount[2]);
		// Lowering the count to 8 makes a purchase possible, so the star shortage shows instead of
		// the maximum.
		statistics.bonusCount[2] = 8;
		run("click bonusBuy");
		Assert.True(shows("wallStoreStarPanel") && shows("wallNotEnoughStarsLabel") && clickable("wallBuyStarsButton"));
		Assert.Equal(8, statistics.bonusCount[2]);
		// The one crystal buys a star pack: stars go from 50 to 300, 250 per pack, and crystals to
		// 0.
		Assert.Contains("sfx: buy0", run("click wallBuyStarsButton"));
		Assert.Equal("300 0", text("starsCollectedLabel") + " " + text("crystCollectedLabel"));
		// With 0 crystals the second try switches to the crystals tab with the not-enough form,
		// and stars stay 300.
		run("click wallBuyStarsButton");
		Assert.True(shows("tab1On") && shows("notEnoughCrystalsLabel") && !shows("wallStoreStarPanel"));
		Assert.Equal(300, statistics.starsCount);
	}

	[Theory]
	[InlineData("levels")]
	[InlineData("level1")]
	public void crystalsTabOffline(string scene)
	{
		// With false in place of a seeding callback, the crystal packs show at alpha 0.5 and
		// refuse clicks.
		start(scene, false);
		if (scene != "levels")
			crash();
		run("click buttonBuy", "click tab1Off", "frames 1");
		Assert.True(shows("tab1On") && shows("buyCrystals0Button"));
		Assert.Equal(0.5f, find("buyCrystals0Button").GetComponent<UISprite>().color.a);
		Assert.Contains("buyCrystals0Button has no enabled collider", run("click buyCrystals0Button"));
	}

	[Fact]
	public void purchaseUnpaidThenCompleted()
	{
		// An unpaid purchase adds nothing; completing it through Unibiller adds 40 crystals, 1 to
		// 41, and a fresh start of levels still shows 41.
		start("levels", saved => saved.crystalsCount = 1);
		run("click buttonBuy", "click tab1Off");
		Assert.Contains("unibill: jumpycat.crystals.bigpack not paid, nothing bought", run("click buyCrystals2Button"));
		Assert.Equal(1, statistics.crystalsCount);
		Unibiller.completePurchase("jumpycat.crystals.bigpack");
		Assert.Equal(41, statistics.crystalsCount);
		start("levels");
		Assert.Equal("41", text("crystCollectedLabel"));
	}

	// Back after a win saves too: better records, the next level open, the stars and the crystal caught.
	[Fact]
	public void saveStatisticsKeepsTheRecords()
	{
		start("level3", saved =>
		{
			tutored(saved);
			saved.data[10] = 1;
			saved.data[11] = 2;
			saved.data[12] = 3;
			saved.data[13] = 60;
			saved.data[14] = 52;
		});
		// Falling to just below crystalImage catches the crystal before the win.
		fallTo(at("crystalImage").y - 1f);
		win();
		Assert.Contains("scene: levels", run("click buttonBack"));
		// Indexes 10 to 14 hold this level's record: index 11 rises from 2 to 3, the others keep
		// their values, and index 15 becomes 1.
		Assert.Equal(new[] { 1, 3, 3, 60, 52, 1 }, statistics.data.Skip(10).Take(6));
		Assert.Equal("52 1 0", statistics.starsCount + " " + statistics.crystalsCount + " " + statistics.disposableCrystals[2]);
		start("level3");
		// On a new start the caught crystal is hidden with its collider off, so it can't be caught
		// twice.
		Assert.False(shows("crystalImage") || find("crystalImage").collider2D.enabled);
	}

	// The magnet opens after level 12 and the elixir after level 24, with the birds of houses 3 and 5.
	[Theory]
	[InlineData(12, 1, 25, 1)]
	[InlineData(12, 1, 24, 0)]
	[InlineData(24, 0, 70, 1)]
	public void saveStatisticsOpensTheBonuses(int level, int bonus, int birds, int opened)
	{
		// data[1] holds the birds: at level 12 the magnet, bonus 1, opens with 25 and stays shut
		// with 24; at level 24 the elixir, bonus 0, opens with 70.
		start("levels", saved =>
		{
			tutored(saved);
			saved.data[1] = birds;
		});
		run("load level" + level, "frames 1");
		win();
		run("click buttonForward");
		Assert.Equal(opened, statistics.bonusOpen[bonus]);
		// data[level * 5] becomes 1 in every case, such as data[60] after level 12.
		Assert.Equal(1, statistics.data[level * 5]);
	}

	[Theory]
	[InlineData(1, 0, 3, 0, 52, "100")]
	[InlineData(1, 3, 3, 0, 52, "110")]
	[InlineData(1, 2, 3, 35, 52, "110")]
	[InlineData(1, 3, 3, 52, 52, "111")]
	public void houseStarsByAccuracy(int finish, int birds, int allBirds, int stars, int allStars, string lit)
	{
		// Indexes 5 to 9 hold one record; the first star needs finish, the third needs 52 of 52
		// stars, and the second is lit with 3 of 3 birds or with 2 birds and 35 stars.
		start("levels", saved =>
		{
			saved.finish[1] = finish;
			saved.data[5] = 1;
			saved.data[6] = birds;
			saved.data[7] = allBirds;
			saved.data[8] = stars;
			saved.data[9] = allStars;
		});
		run("click build");
		// A star counts as 1 when its Enabled image shows and, in the next assert, when its
		// Disabled image is hidden; both strings must equal lit.
		Assert.Equal(lit, string.Concat(Enumerable.Range(3, 3).Select(i => shows("starStats" + i + "Enabled") ? "1" : "0")));
		Assert.Equal(lit, string.Concat(Enumerable.Range(3, 3).Select(i => shows("starStats" + i + "Disabled") ? "0" : "1")));
	}

	[Theory]
	[InlineData(9, false)]
	[InlineData(10, true)]
	public void houseLocksByBirds(int birds, bool open)
	{
		// Ten birds open house 1 after turning right; nine leave it blocked, and clicking the
		// block shows the warning and hides circle1Image.
		start("levels", saved => saved.data[1] = birds);
		run("click buttonTurnRight");
		Assert.Equal(open, shows("build1Image") && clickable("build"));
		Assert.Equal(!open, shows("buildBlocked1Image") && shows("circle1Image") && shows("birds1Label") && clickable("buildBlocked"));
		if (!open)
		{
			run("click buildBlocked");
			Assert.True(shows("warningLabel") && !shows("circle1Image"));
			Assert.Equal("Collect 10 birds\nif you want\nto play\nat this level", text("warningLabel"));
		}
	}

	// The first plank ever stops the game 4.5 above it until it is tapped; later planks crash an untapping cat.
	[Fact]
	public void tutorialStopBeforeTheFirstPlank()
	{
		start("level1", saved =>
		{
			tutored(saved);
			saved.tappedToPlank = 0;
		});
		// Placed 6 above the plank, after 30 frames the cat must hang between 4.3 and 4.5 above it
		// with the turning buttons disabled.
		place("catBasic", 0f, at("plank").y + 6f);
		run("frames 30");
		Assert.InRange(cat.y - at("plank").y, 4.3f, 4.5f);
		Assert.True(shows("tapToThePlankLabel") && !clickable("buttonTurnLeft") && !clickable("buttonTurnRight"));
		Assert.Contains("plankDestroy0", run("tap plank", "frames 1"));
		Transform parts = find("plank").transform;
		// The tap breaks the plank: its first part falls at 1 to 2 units per second and the two
		// parts at different speeds.
		Assert.InRange(parts.GetChild(0).rigidbody2D.velocity.y, -2f, -1f);
		Assert.NotEqual(parts.GetChild(0).rigidbody2D.velocity.y, parts.GetChild(1).rigidbody2D.velocity.y);
		Assert.Equal(1, statistics.tappedToPlank);
		Assert.False(shows("tapToThePlankLabel"));
		// tappedToPlank is now 1, so in level2 the same placement crashes on the plank with no
		// hint.
		start("level2", tutored);
		place("catBasic", 0f, at("plank").y + 6f);
		Assert.Contains("plankCrush0", run("frames 60"));
		Assert.False(shows("tapToThePlankLabel"));
	}

	// Without parachutes: replay says so, and the houses are blocked until one comes back.
	[Fact]
	public void noParachutesBlockPlay()
	{
		start("level1", saved =>
		{
			tutored(saved);
			saved.parachutesCount = 1;
		});
		// With one parachute saved the crash leaves none, so replay shows the timer instead of the
		// lost labels and the cat doesn't rise.
		crash();
		float fallen = cat.y;
		run("click buttonTryAgainReplay", "frames 1");
		Assert.True(shows("youDontHaveParachutesLabel") && shows("timerLabel") && cat.y <= fallen);
		Assert.False(shows("youHaveLostLabel") || shows("tryAgainLabel"));
		Assert.Contains("scene: levels", run("click buttonBack"));
		run("frames 1");
		Assert.True(shows("youDontHaveParachutesLabel") && clickable("playBlocked") && !clickable("build"));
		// Escape closes the message and its blocking button; clicking build brings it back without
		// the level icons.
		run("key Escape");
		Assert.False(shows("youDontHaveParachutesLabel") || clickable("playBlocked"));
		run("click build");
		Assert.True(shows("youDontHaveParachutesLabel") && !shows("level0IconEnabled"));
		// One parachute set mid-scene clears the block within one frame.
		statistics.parachutesCount = 1;
		run("frames 1");
		Assert.False(shows("youDontHaveParachutesLabel"));
		Assert.True(clickable("build"));
	}

	[Theory]
	[InlineData("windowFlowers", "sfx: flowersCrush0")]
	[InlineData("conditioner", "sfx: conditionerCrush0")]
	[InlineData("plank", "plankCrush0")]
	[InlineData("box", "sfx: boxCrush0")]
	[InlineData("flash", "catWireSound: catWire0")]
	[InlineData("transformer", "sfx: transformatorCrush0")]
	[InlineData("pipe", "sfx: tubeCrush0")]
	[InlineData("advertisement", "sfx: colaCrush0")]
	[InlineData("bucket", "dustOld: emit")]
	[InlineData("roof", "sfx: roofCrush0")]
	[InlineData("loggia", "dustOld: emit")]
	public void everyObstacleCrashes(string obstacle, string played)
	{
		start("level1", tutored);
		// place also returns output, so it is joined with run's before searching; the cat starts
		// one unit above the obstacle.
		string output = place("catBasic", at(obstacle).x, at(obstacle).y + 1f) + run("frames 120");
		Assert.Contains(played, output);
		Assert.Contains("sfx: catCrush0", output);
		// A crash costs one parachute, leaving 4 where ragsAndPaperSlowTheCat keeps 5.
		Assert.Equal(4, statistics.parachutesCount);
	}

	[Theory]
	[InlineData("rags", "ragCat")]
	[InlineData("paper", "paperCat")]
	public void ragsAndPaperSlowTheCat(string obstacle, string onCat)
	{
		start("level1", tutored);
		place("catBasic", 0f, at(obstacle).y + 1f);
		Assert.DoesNotContain("catCrush0", run("frames 20"));
		Assert.True(shows(onCat));
		// Position and vertex 3 of the cover mesh are read before turning, to show a small move of
		// 0.01 to 0.15 and a changed skew.
		float x = cat.x, skew = find(onCat).GetComponent<MeshFilter>().mesh.vertices[3].x;
		run("press buttonTurnRight", "frames 4");
		Assert.InRange(cat.x - x, 0.01f, 0.15f);
		Assert.NotEqual(skew, find(onCat).GetComponent<MeshFilter>().mesh.vertices[3].x);
		Assert.Equal(5, statistics.parachutesCount);
	}

	[Fact]
	public void elixirLetsTheCatThrough()
	{
		start("levels", saved =>
		{
			tutored(saved);
			saved.bonusOpen[0] = 2;
			saved.bonusCount[0] = 1;
		});
		choose(0);
		// After DownArrow the cat's material is at alpha 0.5, and it then passes the flowers
		// without a crash.
		run("click playButton", "frames 1", "key DownArrow");
		Assert.Equal(0.5f, find("catBasic").renderer.sharedMaterial.color.a);
		place("catBasic", at("windowFlowers").x, at("windowFlowers").y + 1f);
		Assert.DoesNotContain("catCrush0", run("frames 30"));
		Assert.True(cat.y < at("windowFlowers").y - 1f);
		Assert.Equal(5, statistics.parachutesCount);
	}

	[Fact]
	public void magnetPullsTheStars()
	{
		start("levels", saved =>
		{
			saved.bonusOpen[1] = 2;
			saved.bonusCount[1] = 1;
		});
		choose(1);
		run("click playButton", "frames 1");
		// With the cat at x -3, the magnet must draw the star to negative x within 30 frames.
		place("catBasic", -3f, -36.6f);
		run("click buttonBonus", "frames 30");
		Assert.True(shows("magnet"));
		Assert.True(at("star").x < 0f);
	}

	[Fact]
	public void sixthUpgradeIsFull()
	{
		start("level1", saved =>
		{
			tutored(saved);
			// Upgrade 1 at level 5 costs 3200, exactly the saved stars, so buying leaves 0 stars
			// and level 6.
			saved.bonusUpgrade[1] = 5;
			saved.starsCount = 3200;
		});
		crash();
		run("click buttonBuy", "click tab2Off");
		Assert.Equal("3200", text("upgrade1Label"));
		run("click upgrade1Button");
		// The label reads four spaces and Full, joined with the bonus time of 12 sec.
		Assert.Equal("    Full 12 sec.", text("upgrade1Label") + " " + text("bonus1TimeLabel"));
		Assert.False(clickable("upgrade1Button"));
		Assert.Equal("0 6", statistics.starsCount + " " + statistics.bonusUpgrade[1]);
		start("levels");
		run("click buttonBuy", "click tab2Off");
		Assert.Equal("    Full", text("upgrade1Label"));
		Assert.True(shows("bubble15On") && !clickable("upgrade1Button"));
	}
}
