/*
 * Builds each scene's objects in code when the scene loads. build first makes sure the stats,
 * music and sfx objects exist, then runs one builder for the scene: comix, levels, or the level
 * scene shared by level1 to level30, while menuMain gets only the kept objects. The builders work
 * through small factories (make, thing, shown, sprite, label, button) that name, tag, parent and
 * enable each object. Handlers go into UIButton.onClick directly, or through call, which finds the
 * named object and its component only when clicked. Objects looked up by name while wiring, such
 * as crystCollectedLabel in store, smoke and close, are always made before the lookup.
 */
using System;
using System.Reflection;
using UnityEngine;

// The scene files are not written: this builds each scene's objects, those the scripts find by
// name or tag, with the components they get from them and the handlers NGUI's inspector would
// have wired. Art is a blank placeholder; clips are named after their field and index.
public static class scenes
{
	public static bool exists(string name)
	{
		int number;
		// Names run from level1 to level30. "level" alone fails because an empty string does not
		// parse, and "level05" passes as 5; "levels" is caught by its own test first.
		return name == "comix" || name == "menuMain" || name == "levels" || (name.StartsWith("level") && int.TryParse(name.Substring(5), out number) && number >= 1 && number <= 30);
	}

	public static void build(string name)
	{
		// Runs before any scene builder, so scene scripts can find stats and music.
		kept();
		if (name == "comix")
			comixScene();
		else if (name == "levels")
			levelsScene();
		else if (name != "menuMain")
			levelScene();
	}

	// stats, music and sfx are in every scene; stats and music keep themselves across scenes.
	static void kept()
	{
		// Each check skips the object if one with that name already exists, so an object that
		// outlives a load is not built twice.
		if (GameObject.Find("stats") == null)
		{
			GameObject statsObject = make("stats");
			statsObject.AddComponent<stats>();
			statsObject.AddComponent<market>();
		}
		if (GameObject.Find("music") == null)
		{
			GameObject music = make("music");
			music.AddComponent<AudioSource>().loop = true;
			sound clips = music.AddComponent<sound>();
			// Every public field declared on sound gets clips named after it. levelMusic gets six
			// (levelMusic0 to levelMusic5), and every other field gets one, named with a 0 suffix.
			foreach (FieldInfo field in typeof(sound).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				field.SetValue(clips, named(field.Name, field.Name == "levelMusic" ? 6 : 1));
		}
		if (GameObject.Find("sfx") == null)
			make("sfx").AddComponent<AudioSource>();
	}

	static void comixScene()
	{
		// The three transitions chain comix0 to comix1 to bird through nextAnimation. They are
		// built in reverse so each next object exists when passed, and only comix0 is enabled,
		// with a 0.5 s delay.
		comix script = make("scripts").AddComponent<comix>();
		button("skip", null, true, script.loadMainMenu);
		GameObject bird = transition("bird", null, 0f);
		GameObject page = transition("comix1", bird, 0f);
		transition("comix0", page, 0.5f).GetComponent<animationTransition>().enabled = true;
	}

	static GameObject transition(string name, GameObject next, float delayAtStart)
	{
		GameObject go = make(name);
		// The clip is named after the object, for example comix0Show, and lasts one second.
		go.AddComponent<Animation>()[name + "Show"].length = 1f;
		animationTransition script = go.AddComponent<animationTransition>();
		script.enabled = false;
		script.delayAtStart = delayAtStart;
		script.delayAfterFinish = 0.5f;
		script.nextAnimation = next;
		// named appends an index, so comix0's clip is comix0Sound0.
		script.clipToPlayAfterDelayAtStart = named(name + "Sound", 1);
		return go;
	}

	static void levelsScene()
	{
		GameObject scripts = make("scripts");
		levels lvls = scripts.AddComponent<levels>();
		scripts.AddComponent<houseEvents>();
		make("cameraMain").AddComponent<Animation>();
		GameObject cameraUI = make("cameraUI");
		cameraUI.AddComponent<Camera>();
		cameraUI.AddComponent<Animation>();

		// Unlike the level scene, these meters and their labels are shown; the timer label alone
		// starts hidden.
		GameObject meters = make("meters");
		meters.AddComponent<UIWidget>();
		label("birdsCollectedLabel", sprite("birdmeter", meters, true), "0", true);
		label("starsCollectedLabel", sprite("starmeter", meters, true), "0", true);
		label("crystCollectedLabel", sprite("crystmeter", meters, true), "0", true);
		GameObject parachutemeter = sprite("parachutemeter", meters, true);
		label("parachutesLabel", parachutemeter, "0", true);
		label("timerLabel", parachutemeter, "", false);

		// The left turn button starts hidden and unclickable, and the right one shown and
		// clickable.
		button("buttonTurnLeft", null, false, lvls.buttonTurnLeftClick);
		button("buttonTurnRight", null, true, lvls.buttonTurnRightClick);
		button("build", null, true, lvls.buttonHouseClick);
		button("buildBlocked", null, false, lvls.buttonHouseBlockedClick);
		button("buttonBack", null, true, lvls.buttonBackClick);
		// The tab0Off object is built later by store, so call looks it up only when buyButton is
		// clicked.
		button("buttonBuy", null, true, call<parachutesTabClick>("tab0Off", tab => tab.click()));
		shown("pauseBackground", null, false);
		make("playBlocked").AddComponent<Collider>().enabled = false;
		label("youDontHaveParachutesLabel", null, "you don't have parachutes", false);
		label("warningLabel", null, "", false);
		label("noServerConnectionLabel", null, "no server connection", false);

		string[] birdsNeed = { "x0", "x10", "x25", "x45", "x70" };
		for (int i = 0; i < 5; i++)
		{
			// Each build door is a child of its house image; the image carries the House tag, and
			// the door stays Untagged.
			shown("build" + i + "Door", shown("build" + i + "Image", null, true, "House"), true);
			shown("buildBlocked" + i + "Image", null, false, "HouseBlocked");
			shown("circle" + i + "Image", null, false, "Circle");
			shown("bird" + i + "Image", null, false, "BirdsHouse");
			// The TextMesh holds the birds needed for each house, x0 for the first up to x70 for
			// the fifth.
			shown("birds" + i + "Label", null, false, "BirdsCount").AddComponent<TextMesh>().text = birdsNeed[i];
			shown("tapToPlay" + i, null, false);
		}
		for (int i = 0; i < 6; i++)
		{
			GameObject icon = button("level" + i + "IconEnabled", null, false, null);
			icon.tag = "LevelIconEnabled";
			// Each enabled icon gets two click handlers, added in this order: iconClick.click,
			// then lvls.showBonusMenu.
			levelIconClick iconClick = icon.AddComponent<levelIconClick>();
			icon.GetComponent<UIButton>().onClick.Add(new EventDelegate(iconClick.click));
			icon.GetComponent<UIButton>().onClick.Add(new EventDelegate(lvls.showBonusMenu));
			// Tags let scripts collect icons, numbers and bird labels by tag rather than by name.
			button("level" + i + "IconDisabled", null, false, null).tag = "LevelIconDisabled";
			label("level" + i + "Label", null, "", false).gameObject.tag = "LevelNumber";
			label("level" + i + "BirdsLabel", null, "", false).gameObject.tag = "LevelBirds";
		}
		for (int i = 0; i < 18; i++)
		{
			// Each star slot has an enabled and a disabled sprite, both hidden here and told apart
			// by tag.
			sprite("starStats" + i + "Enabled", null, false).tag = "StarEnabled";
			sprite("starStats" + i + "Disabled", null, false).tag = "StarDisabled";
		}

		GameObject wall = sprite("wall", null, false);
		label("levelNumberLabel", wall, "", false);
		sprite("buyPanel", wall, false);
		// The play button's UIButton is also disabled, on top of the hidden sprite and disabled
		// collider that button gives it.
		button("playButton", wall, false, lvls.playLevel).GetComponent<UIButton>().enabled = false;
		button("bonusBuy", wall, false, lvls.bonusBuyClick);
		label("tapOnBonusLabel", wall, "tap on bonus", false);
		label("chooseYourBonusLabel", wall, "choose your bonus", false);
		label("youHaveMaximumLabel", wall, "you have maximum", false);
		label("bonusPriceLabel", wall, "", false);
		label("youDontHaveLabel", wall, "you don't have", false);
		string[] bonusNames = { "elixir", "magnet", "dragchute" };
		for (int i = 0; i < 3; i++)
		{
			GameObject bonus = button("bonus" + i, wall, false, null);
			// The bonusIconClick component is created on the same object and its select becomes
			// the click handler.
			bonus.GetComponent<UIButton>().onClick.Add(new EventDelegate(bonus.AddComponent<bonusIconClick>().select));
			sprite("bonus" + i + "Selection", wall, false);
			// Tweens are added disabled, so they do nothing until enabled.
			sprite("bonus" + i + "Count", wall, false).AddComponent<TweenScale>().enabled = false;
			sprite("bonus" + i + "Icon", wall, false).AddComponent<Animation>();
			sprite("bonus" + i + "Disabled", wall, false).AddComponent<Animation>();
			sprite("bonus" + i + "Buy", wall, false);
			label("bonus" + i + "CountLabel", wall, "", false);
			label("bonus" + i + "Label", wall, "the " + bonusNames[i] + " helps in flight", false);
			label("bonus" + i + "TooltipLabel", wall, bonusNames[i], false);
		}
		GameObject wallPanel = sprite("wallStoreStarPanel", wall, false);
		wallPanel.AddComponent<Collider>().enabled = false;
		label("wallNotEnoughStarsLabel", wallPanel, "not enough stars", false);
		label("wallStarCountLabel", wallPanel, "250", false);
		sprite("wallStarSprite", wallPanel, false);
		sprite("wallStarShadowSprite", wallPanel, false);
		GameObject wallBuy = button("wallBuyStarsButton", wallPanel, false, null);
		// The click handler belongs to the wallBuyStarsClick component added to the same button.
		onClick(wallBuy, wallBuy.AddComponent<wallBuyStarsClick>().click);
		sprite("wallCrystal", wallPanel, false);
		label("wallBuyStarsLabel", wallPanel, "buy stars", false);
		button("wallCloseStar", wallPanel, false, lvls.close);
		label("wallBuyForLabel", wallPanel, "buy for", false);
		sprite("wallPanelUnderStar", wallPanel, false);

		// false selects the levels-scene handler classes; the crystals handler finds tab1Off,
		// built inside store, at click time.
		store(false, lvls.close, call<crystalsTabClick>("tab1Off", tab => tab.click()));

		GameObject sky = make("sky");
		for (int i = 0; i < 5; i++)
			shown("cloud" + i + "Image", sky, true, "Cloud").AddComponent<Animation>()["cloud" + i + "Move"].length = 20f;
		sky.AddComponent<cloudsMove>();
		// hiddenPicture stays hidden and hosts levelsScript.
		shown("hiddenPicture", null, false).AddComponent<levelsScript>();
	}

	// The store with its three tabs, the "not enough crystals" form and the star panel.
	static void store(bool onLevel, Action close, Action crystalsTab)
	{
		GameObject storeObject = sprite("store", null, false);
		// Index i builds the i-th entry of every tab at once: a parachute pack, a crystal pack and
		// an upgrade, each named with i.
		string[] tabNames = { "Parachutes", "Crystals", "Upgrade" };
		string[] parachutes = { "x3", "x10", "x25" }, parachutePrices = { "x1", "x3", "x6" };
		string[] crystals = { "x5", "x15", "x40" }, crystalPrices = { "$0.99", "$1.99", "$3.99" };
		for (int i = 0; i < 3; i++)
		{
			sprite("tab" + i + "On", storeObject, false);
			GameObject tab = button("tab" + i + "Off", storeObject, false, null);
			label("tab" + i + "Label", storeObject, tabNames[i], false);
			sprite("item" + i, storeObject, false);
			sprite("angle" + i, storeObject, false);
			// Gives save 0%, save 10% and save 20%.
			label("save" + i + "Label", storeObject, "save " + (i * 10) + "%", false);
			label("buyFor" + i + "Label", storeObject, "buy for", false);
			sprite("parachute" + i + "Icon", storeObject, false);
			label("parachutes" + i + "Label", storeObject, parachutes[i], false);
			GameObject buyParachutes = button("buyParachutes" + i + "Button", storeObject, false, null);
			sprite("cryst" + i, storeObject, false);
			label("parachutePrice" + i + "Label", storeObject, parachutePrices[i], false);
			sprite("crystals" + i, storeObject, false);
			GameObject crystalsLabel = label("crystals" + i + "Label", storeObject, crystals[i], false).gameObject;
			GameObject buyCrystals = button("buyCrystals" + i + "Button", storeObject, false, null);
			label("crystalsPrice" + i + "Label", storeObject, crystalPrices[i], false);
			sprite("bonus" + i + "StoreIcon", storeObject, false);
			label("bonus" + i + "StoreLabel", storeObject, new[] { "Elixir", "Magnet", "Dragchute" }[i], false);
			label("bonus" + i + "TimeLabel", storeObject, "", false);
			GameObject upgrade = button("upgrade" + i + "Button", storeObject, false, null);
			sprite("upgrade" + i + "Star", storeObject, false);
			label("upgrade" + i + "Label", storeObject, "", false);
			for (int j = 0; j < 6; j++)
			{
				// i and j are joined with no separator, so upgrade 1, bubble 2 is bubble12On.
				sprite("bubble" + i + j + "On", storeObject, false);
				sprite("bubble" + i + j + "Off", storeObject, false);
			}
			// The levels and level scenes differ here only in which handler classes are attached
			// to the buy and upgrade buttons.
			if (onLevel)
			{
				buyCrystalsButtonClickOnLevel script = buyCrystals.AddComponent<buyCrystalsButtonClickOnLevel>();
				script.crystalsLabel = crystalsLabel;
				// Found by name, so every caller builds crystCollectedLabel before calling store.
				script.crystCollectedLabel = GameObject.Find("crystCollectedLabel");
				onClick(buyCrystals, script.click);
				onClick(buyParachutes, buyParachutes.AddComponent<buyParachutesButtonClickOnLevel>().click);
				onClick(upgrade, upgrade.AddComponent<upgradeButtonClickOnLevel>().click);
			}
			else
			{
				BuyCrystalsButtonClick script = buyCrystals.AddComponent<BuyCrystalsButtonClick>();
				script.crystalsLabel = crystalsLabel;
				script.crystCollectedLabel = GameObject.Find("crystCollectedLabel");
				onClick(buyCrystals, script.click);
				onClick(buyParachutes, buyParachutes.AddComponent<buyParachutesButtonClick>().click);
				onClick(upgrade, upgrade.AddComponent<upgradeButtonClick>().click);
			}
			// Each tab index gets its own handler class: parachutes, crystals, then upgrade.
			if (i == 0)
				onClick(tab, onLevel ? tab.AddComponent<parachutesTabClickOnLevel>().click : tab.AddComponent<parachutesTabClick>().click);
			else if (i == 1)
				onClick(tab, onLevel ? tab.AddComponent<crystalsTabClickOnLevel>().click : tab.AddComponent<crystalsTabClick>().click);
			else
				onClick(tab, onLevel ? tab.AddComponent<upgradeTabClickOnLevel>().click : tab.AddComponent<upgradeTabClick>().click);
		}

		GameObject storePanel = sprite("storePanel", null, false);
		storePanel.AddComponent<Collider>().enabled = false;
		label("notEnoughCrystalsLabel", storePanel, "not enough crystals", false);
		button("buyCrystalsButton", storePanel, false, crystalsTab);
		sprite("crystal", storePanel, false);
		label("buyCrystalsLabel", storePanel, "buy crystals", false);
		// In the level scene close is null, and button adds no handler for null; levelScene
		// attaches closeStarPanel afterward instead.
		button("close", storePanel, false, close);

		GameObject starPanel = sprite("storeStarPanel", null, false);
		starPanel.AddComponent<Collider>().enabled = false;
		label("notEnoughStarsLabel", starPanel, "not enough stars", false);
		label("starCountLabel", starPanel, "", false);
		sprite("starSprite", starPanel, false);
		sprite("starShadowSprite", starPanel, false);
		GameObject buyStars = button("buyStarsButton", starPanel, false, null);
		sprite("buyStarsCrystal", buyStars, false);
		label("buyStarsLabel", buyStars, "x1", false);
		// onLevel picks which buy-stars handler class is attached, as for the other buy buttons.
		onClick(buyStars, onLevel ? buyStars.AddComponent<buyStarsButtonClickOnLevel>().click : buyStars.AddComponent<buyStarsButtonClick>().click);
		sprite("panelUnderStar", starPanel, false);
		label("buyForLabel", starPanel, "buy for", false);
		button("closeStar", starPanel, false, close);
	}

	static void levelScene()
	{
		GameObject scripts = make("scripts");
		level lvl = scripts.AddComponent<level>();

		// A 200 by 200 collider on an object scaled by 0.0045, placed at y -36.6 on the x = 0 line
		// the cat falls along.
		GameObject cat = thing("catBasic", "Untagged", null, 0f, -36.6f, 200f, 200f);
		cat.transform.localScale = new Vector3(0.0045f, 0.0045f, 0f);
		cat.AddComponent<SkeletonAnimation>();
		GameObject catFinish = shown("catFinish", cat, false);
		catFinish.transform.localPosition = new Vector3(-12f, -195.168f, 0f);
		catFinish.AddComponent<SkeletonAnimation>();
		// thing sets a world position after parenting, so the next line moves paperCat back onto
		// catFinish's origin.
		GameObject paperCat = thing("paperCat", "Untagged", catFinish, 0f, 0f, 200f, 200f);
		paperCat.transform.localPosition = new Vector3(0f, 0f, 0f);
		paperCat.renderer.enabled = false;
		paperCat.AddComponent<MeshFilter>();
		paperCat.AddComponent<paperSkew>();
		paperCat.AddComponent<paperClick>();
		GameObject cameraUI = make("cameraUI");
		cameraUI.transform.position = new Vector3(0f, -38.2f, 0f);
		cameraUI.AddComponent<Camera>();
		make("buttonsZone").AddComponent<buttonsZone>();
		shown("trees", null, true);
		shown("levelBackground", null, true);
		GameObject clouds = make("clouds");
		for (int i = 0; i < 3; i++)
			shown("cloud" + i, clouds, true, "Cloud").transform.position = new Vector3(-4f + 4f * i, -30f - 5f * i, 0f);

		// On the cat's way down: birds and stars, the crystal, a plank, rags, a paper, a bucket and the finish.
		thing("bird", "Bird", null, 0f, -39.5f).AddComponent<SkeletonAnimation>();
		// Two objects share the name bird, so a lookup by name reaches only one of them; the Bird
		// tag covers all three. Stars sit between the birds, at -40.5, -42.5 and -44.5.
		thing("birdBlue", "Bird", null, 0f, -41.5f).AddComponent<SkeletonAnimation>();
		thing("bird", "Bird", null, 0f, -43.5f).AddComponent<SkeletonAnimation>();
		star("star", -40.5f);
		star("star", -42.5f);
		star("starBig", -44.5f);
		GameObject crystal = thing("crystalImage", "Crystal", null, 0f, -47f);
		crystal.AddComponent<Animation>();
		crystal.AddComponent<bonusShurikenEmit>();
		// A 4 by 1 collider at y -80, with the object scaled by half.
		GameObject plank = thing("plank", "Plank", null, 0f, -80f, 4f, 1f);
		plank.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		for (int i = 0; i < 2; i++)
			shown("plankPart", plank, false).AddComponent<Rigidbody2D>();
		plank.AddComponent<plankDestroy>();
		// rags hangs under ragsLine, but thing places it at world (0, -88).
		GameObject rags = thing("rags", "Rags", shown("ragsLine", null, true), 0f, -88f, 2f, 1f);
		shown("pins", rags, true);
		GameObject ragCat = shown("ragCat", rags, false);
		ragCat.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		ragCat.AddComponent<MeshFilter>();
		ragCat.AddComponent<ragsSkew>().enabled = false;
		rags.AddComponent<ragsMove>();
		GameObject paper = thing("paper", "Paper", make("paperHolder"), 0f, -73f);
		paper.AddComponent<Animation>()["paper"].length = 1f;
		paper.AddComponent<paperMove>();
		// bucketRope sits under bucketRopeTop, which sits under bucketLine. The rope's collider is
		// turned off, while bucketRopeTop and bucket keep theirs.
		GameObject bucketRope = thing("bucketRope", "Untagged", thing("bucketRopeTop", "Untagged", shown("bucketLine", null, true), 0f, -103f), 0f, -103.5f);
		bucketRope.collider2D.enabled = false;
		GameObject bucket = thing("bucket", "Bucket", bucketRope, 0f, -104f);
		shown("bucketFall", shown("bucketWater", bucket, true), false);
		bucket.AddComponent<bucketClick>();
		// A 10-wide finish line at y -115, below every obstacle.
		thing("finish0Image", "Untagged", null, 0f, -115f, 10f, 1f);

		// Off the cat's way: one of each other obstacle.
		thing("windowFlowers", "WindowFlowers", null, 2.5f, -40f);
		// These alternate between x -2.5 and 2.5, from y -40 down to -77, beside the cat's x = 0
		// line.
		thing("conditioner", "Conditioner", null, -2.5f, -43f).AddComponent<SkeletonAnimation>();
		thing("box", "Box", null, 2.5f, -47f);
		for (int i = 0; i < 2; i++)
			shown("flinder", null, false, "Flinder").AddComponent<Rigidbody2D>();
		thing("flash", "Flash", null, -2.5f, -52f).AddComponent<Animator>();
		GameObject transformer = thing("transformer", "Transformer", shown("transformerPole", null, true), 2.5f, -57f);
		transformer.AddComponent<Animator>();
		shown("transformerSparks", shown("transformerBroken", transformer, false), false);
		for (int i = 0; i < 2; i++)
			shown("transformerPart", null, false, "TransformerPart").AddComponent<Rigidbody2D>();
		// Each broken version is a hidden child of the intact object.
		shown("pipeBroken", thing("pipe", "Pipe", null, -2.5f, -61f), false);
		shown("advertisementBroken", thing("advertisement", "Advertisement", null, 2.5f, -65f), false);
		thing("roof", "Roof", null, -2.5f, -68f);
		for (int i = 0; i < 2; i++)
			shown("roofPart", null, false, "RoofPart").AddComponent<Rigidbody2D>();
		thing("loggia", "Loggia", null, 2.5f, -73f);
		GameObject nest = thing("nest", "Nest", null, -2.5f, -77f);
		for (int i = 0; i < 2; i++)
			shown("nestPart", nest, false).AddComponent<Rigidbody2D>();

		foreach (string bonusName in new[] { "elixirBonus", "magnetBonus", "dragchuteBonus", "parachuteBonus" })
		{
			// Each bonus is under its own holder at y -20 and starts fully off: renderer,
			// collider, animation, mover and emitter.
			GameObject bonus = thing(bonusName, "Bonus", make(bonusName + "Holder"), 0f, -20f);
			// The chained assignment sets the collider first, and that false is then given to the
			// renderer.
			bonus.renderer.enabled = bonus.collider2D.enabled = false;
			bonus.AddComponent<Animation>().enabled = false;
			bonus.AddComponent<bonusMove>().enabled = false;
			bonus.AddComponent<bonusShurikenEmit>().enabled = false;
		}

		GameObject catWire = shown("catWire", null, false);
		catWire.AddComponent<Animator>().enabled = false;
		GameObject catGameOver = shown("catGameOver", null, false);
		catGameOver.AddComponent<SkeletonAnimation>();
		shown("catGameOverParachute", catGameOver, false);
		// Clip lengths are set on named clips: a one-second magnet, and for the dragchute a
		// half-second create and a one-second move.
		shown("magnet", null, false).AddComponent<Animation>()["magnet"].length = 1f;
		Animation dragchute = shown("dragchute", null, false).AddComponent<Animation>();
		dragchute["dragchuteCreate"].length = 0.5f;
		dragchute["dragchuteMove"].length = 1f;
		foreach (string emitter in new[] { "starSplash", "feathers", "feathersBlue", "smallClouds", "dustOld", "smoke" })
			shown(emitter, null, true).AddComponent<ParticleEmitter>();
		// smoke was made in the loop above, so Find can parent smokeSparks under it.
		shown("smokeSparks", GameObject.Find("smoke"), true).AddComponent<ParticleEmitter>();
		foreach (string system in new[] { "starSplashShuriken", "starBigSplashShuriken", "bonusShuriken" })
			make(system).AddComponent<ParticleSystem>();
		// Each sound object gets one clip, for example starCatch0.
		sound("starCatchSound", "starCatch0").AddComponent<starCatchAudio>();
		sound("catWireSound", "catWire0").AddComponent<catWireSound>();

		GameObject meters = make("meters");
		// The level's meters start hidden, except the bird and star counters made below, which are
		// shown and have no parent.
		GameObject parachutemeter = sprite("parachutemeter", meters, false);
		label("parachutesLabel", parachutemeter, "0", false);
		label("timerLabel", parachutemeter, "", false);
		label("crystCollectedLabel", sprite("crystmeter", meters, false), "0", false);
		GameObject parachutesPlus = button("parachutesPlus", meters, false, null);
		onClick(parachutesPlus, parachutesPlus.AddComponent<storeButtonClickOnLevelOnLevel>().click);
		// tab1Off does not exist yet; call finds it when the button is clicked.
		button("crystPlus", meters, false, call<crystalsTabClickOnLevel>("tab1Off", tab => tab.click()));
		label("birdsCollectedLabel", null, "0", true);
		label("starsCollectedLabel", null, "0", true);

		GameObject form = sprite("gameOverForm", null, false);
		// Each entry is name:text. "birdsLabel:" splits into birdsLabel and an empty string,
		// giving an empty label.
		foreach (string text in new[] { "youWinLabel:you win", "youHaveLostLabel:you have lost", "tryAgainLabel:try again", "pauseLabel:pause", "birdsLabel:", "starsLabel:", "birdsScoreLabel:", "starsScoreLabel:", "totalScoreLabel:", "totalScoreCaptionLabel:total score", "youDontHaveParachutesLabel:you don't have parachutes" })
			label(text.Split(':')[0], form, text.Split(':')[1], false);
		foreach (string side in new[] { "starLeft", "starMiddle", "starRight" })
		{
			// For example, starLeftEarned sits under starLeft, which sits under the form, with
			// both tweens off.
			GameObject earned = sprite(side + "Earned", sprite(side, form, false), false);
			earned.AddComponent<TweenScale>().enabled = false;
			earned.AddComponent<TweenPosition>().enabled = false;
		}
		button("buttonReplay", form, false, lvl.buttonReplayClick);
		button("buttonTryAgainReplay", form, false, lvl.buttonReplayClick);
		button("buttonForward", form, false, lvl.buttonForwardClick);
		button("buttonBack", form, false, lvl.buttonBackClick);
		button("buttonHomeP", form, false, lvl.buttonBackClick);
		// Two replay buttons share buttonReplayClick, and back and home share buttonBackClick;
		// buttonReplayP alone uses the hard replay.
		button("buttonReplayP", form, false, lvl.buttonHardReplayClick);
		button("buttonBuy", form, false, call<parachutesTabClickOnLevel>("tab0Off", tab => tab.click()));
		GameObject parachute = sprite("parachute", form, false);
		parachute.transform.localPosition = new Vector3(0f, 1f, 0f);
		TweenPosition fall = parachute.AddComponent<TweenPosition>();
		fall.enabled = false;
		// from is read after the position is set, so the tween starts at local y 1. Its end calls
		// parachutePoof.
		fall.from = parachute.transform.localPosition;
		fall.onFinished.Add(new EventDelegate(lvl.parachutePoof));
		parachute.AddComponent<TweenScale>().enabled = false;
		make("parachuteGhost");

		foreach (string side in new[] { "Left", "Right" })
		{
			GameObject turn = button("buttonTurn" + side, null, true, null);
			turn.AddComponent<TweenScale>().enabled = false;
			UIEventTrigger trigger = turn.AddComponent<UIEventTrigger>();
			// The turn buttons use press and release triggers for mouse-down and mouse-up
			// handlers, and have no click handler.
			trigger.onPress.Add(new EventDelegate(side == "Left" ? lvl.buttonTurnLeftMouseDown : lvl.buttonTurnRightMouseDown));
			trigger.onRelease.Add(new EventDelegate(side == "Left" ? lvl.buttonTurnLeftMouseUp : lvl.buttonTurnRightMouseUp));
		}
		GameObject pause = button("buttonPause", null, false, lvl.buttonPauseClick);
		pause.GetComponent<UISprite>().spriteName = "ButtonPause";
		// The trigger is added with no delegates.
		pause.AddComponent<UIEventTrigger>();
		GameObject buttonBonus = button("buttonBonus", null, false, null);
		buttonBonus.AddComponent<TweenScale>().enabled = false;
		for (int i = 0; i < 3; i++)
			sprite("bonus" + i, buttonBonus, false);
		sprite("bonusCount", null, false);
		label("bonusCountLabel", null, "", false);
		GameObject countdown = label("countdownLabel", null, "", false).gameObject;
		countdown.AddComponent<TweenScale>().enabled = false;
		countdown.AddComponent<timer>();
		// timerPause is positioned relative to the pause button.
		shown("timerPause", null, false).AddComponent<SetPositionRelativeToUIElement>().parentUIElement = pause;
		foreach (string hint in new[] { "tapToTheBirdLabel:arrow", "tapToRagsLabel:tapToRagsHand", "tapToThePlankLabel:tapToThePlankHand", "tapToThePaperLabel:tapToThePaperHand" })
			shown(hint.Split(':')[1], shown(hint.Split(':')[0], null, false), false).AddComponent<Animation>();
		shown("backgroundPause", null, false);

		store(true, null, call<crystalsTabClickOnLevel>("tab1Off", tab => tab.click()));
		foreach (string closeName in new[] { "close", "closeStar" })
			onClick(GameObject.Find(closeName), GameObject.Find(closeName).AddComponent<closeStarPanel>().close);
	}

	static void star(string name, float y)
	{
		GameObject go = thing(name, "Star", null, 0f, y);
		go.AddComponent<Animator>();
		go.AddComponent<starPulse>();
	}

	static GameObject sound(string name, string clip)
	{
		GameObject go = make(name);
		go.AddComponent<AudioSource>().clip = new AudioClip(clip);
		return go;
	}

	/// <summary>
	/// For example, named("levelMusic", 6) gives levelMusic0 to levelMusic5; a count of zero gives
	/// an empty array.
	/// </summary>
	static AudioClip[] named(string field, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = new AudioClip(field + i);
		return clips;
	}

	static Action call<T>(string objectName, Action<T> handler) where T : class
	{
		// Find and GetComponent run on each call, not when the handler is built, so the object may
		// be made later in the scene.
		return () => handler(GameObject.Find(objectName).GetComponent<T>());
	}

	static void onClick(GameObject go, Action handler)
	{
		go.GetComponent<UIButton>().onClick.Add(new EventDelegate(handler));
	}

	/// <summary>
	/// With a parent, the local position is reset to zero so the child starts at the parent's
	/// origin.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		return go;
	}

	// A world object: a renderer and a box collider of w x h at (x, y).
	static GameObject thing(string name, string tag, GameObject parent, float x, float y, float w = 1f, float h = 1f)
	{
		GameObject go = make(name, parent, tag);
		// Set after parenting, so x and y are world coordinates even for a child.
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<Renderer>();
		// The default size is 1 by 1.
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	static GameObject shown(string name, GameObject parent, bool on, string tag = "Untagged")
	{
		GameObject go = make(name, parent, tag);
		go.AddComponent<Renderer>().enabled = on;
		return go;
	}

	static GameObject sprite(string name, GameObject parent, bool on)
	{
		GameObject go = make(name, parent);
		go.AddComponent<UISprite>().enabled = on;
		return go;
	}

	static UILabel label(string name, GameObject parent, string text, bool on)
	{
		// Returns the UILabel rather than its object; callers use .gameObject when they need the
		// object.
		UILabel widget = make(name, parent).AddComponent<UILabel>();
		widget.text = text;
		widget.enabled = on;
		return widget;
	}

	static GameObject button(string name, GameObject parent, bool on, Action handler)
	{
		GameObject go = sprite(name, parent, on);
		// The collider follows on too, so a hidden button is also not clickable.
		go.AddComponent<Collider>().enabled = on;
		go.AddComponent<UIButton>();
		if (handler != null)
			onClick(go, handler);
		return go;
	}
}
