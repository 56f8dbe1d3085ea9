/*
 * Runs one level of the falling-cat game as a single Unity behaviour. Start finds the scene
 * objects by name and tag, saves their starting positions and sorting orders, and may place one
 * random flying bonus. Update then scrolls the cat, camera, trees and clouds downward, tests the
 * cat's box against every obstacle and pickup, and moves through the play, crash, win and tutorial
 * states using shared boolean flags and countdown timers. The four tapTo...Mode methods and
 * buttonPauseClick freeze play. The crash and win menus lead either to buttonReplayClick, which
 * resets every object in place without reloading the scene, or to the back, forward and
 * hard-replay handlers, which save progress into the shared stats component and load the "levels"
 * scene.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity calls Awake, then Start, then Update each frame and FixedUpdate each physics step. The
/// public methods are entry points for UI events and other components; buttonBackClick is also
/// reached from the Escape key. All of them share the fields below instead of passing values, so
/// the order in which they run within a frame matters.
/// </summary>
public class level : MonoBehaviour
{
  /// <summary>
  /// The cat the player steers. Its collider2D bounds are the box that every collision test in
  /// Update uses, and its transform moves down by the same amount as cameraUI each frame, so it
  /// stays in place on screen.
  /// </summary>
  internal GameObject catBasic;
  internal GameObject buttonTurnLeft;
  internal GameObject buttonTurnRight;
  internal GameObject buttonBonus;
  internal GameObject dragchute;
  internal GameObject backgroundPause;
  internal GameObject starSplash;
  internal GameObject smallClouds;
  internal GameObject feathers;
  internal GameObject dustOld;
  internal GameObject magnet;
  internal GameObject buttonPause;
  internal GameObject sfx;
  internal GameObject music;
  internal GameObject starCatchSound;
  internal GameObject paperCat;
  internal GameObject buttonZone;
  internal GameObject store;
  internal GameObject starSplashShuriken;
  internal GameObject starBigSplashShuriken;
  internal UILabel birdsScoreLabel;
  internal UILabel birdsCollectedLabel;
  internal UILabel birdsLabel;
  internal UILabel totalScoreLabel;
  internal UILabel totalScoreCaptionLabel;
  internal UILabel starsLabel;
  internal UILabel starsScoreLabel;
  internal UILabel starsCollectedLabel;
  internal UILabel pauseLabel;
  internal UILabel tryAgainLabel;
  internal UILabel youWinLabel;
  internal UILabel youHaveLostLabel;
  internal UILabel parachutesLabel;
  internal UILabel timerLabel;
  internal UILabel youDontHaveParachutesLabel;
  internal UILabel crystLabel;
  internal UILabel bonusCountLabel;
  internal UISprite parachutemeter;
  internal UISprite parachutesPlus;
  internal UISprite crystmeter;
  internal UISprite crystPlus;
  internal UISprite bonusCount;
  internal GameObject catWireSound;
  internal GameObject birdNormal;
  internal GameObject allTrees;
  internal GameObject cameraUI;
  internal GameObject catFinish;
  internal GameObject catGameOver;
  internal GameObject catWire;
  internal GameObject finishLine;
  internal GameObject gameOverForm;
  internal GameObject levelBackground;
  internal GameObject starLeft;
  internal GameObject starMiddle;
  internal GameObject starRight;
  internal GameObject buttonBack;
  internal GameObject buttonBuy;
  internal GameObject buttonForward;
  internal GameObject buttonTryAgainReplay;
  internal GameObject buttonReplay;
  internal GameObject buttonHomeP;
  internal GameObject buttonReplayP;
  internal GameObject smoke;
  internal GameObject tapToTheBirdLabel;
  internal GameObject tapToRagsLabel;
  internal GameObject tapToThePlankLabel;
  internal GameObject tapToThePaperLabel;
  internal GameObject arrow;
  internal GameObject feathersBlue;
  internal GameObject allClouds;
  internal GameObject parachute;
  internal GameObject meters;
  internal GameObject parachuteGhost;
  /// <summary>
  /// Sound bank taken from the music object. Each effect plays a random entry from one of its clip
  /// arrays, so every array that is used needs at least one clip.
  /// </summary>
  internal sound clip;
  /// <summary>
  /// Shared persistent state: parachutes, timers, per-level records, bonus upgrades and selections.
  /// This class writes it during play and saves it through Save in saveStatistics.
  /// </summary>
  internal stats statistics;
  /// <summary>
  /// Filled by tag in Start and never rebuilt. buttonReplayClick resets the objects in these arrays
  /// in place, so an object must remain in the scene for as long as the level runs.
  /// </summary>
  internal GameObject[] birds;
  internal GameObject[] conditioners;
  internal GameObject[] ropes;
  internal GameObject[] stars;
  internal GameObject[] windowFlowers;
  internal GameObject[] flinders;
  internal GameObject[] boxes;
  internal GameObject[] pipes;
  internal GameObject[] flashes;
  internal GameObject[] buckets;
  internal GameObject[] nests;
  internal GameObject[] transformers;
  internal GameObject[] transformerParts;
  internal GameObject[] advertisements;
  internal GameObject[] clouds;
  internal GameObject[] rags;
  internal GameObject[] roofs;
  internal GameObject[] roofParts;
  internal GameObject[] loggias;
  internal GameObject[] planks;
  internal GameObject[] papers;
  internal GameObject[] stoneImages;
  internal GameObject[] windowImages;
  internal GameObject[] bonuses;
  internal GameObject[] crystals;
  internal GameObject[] crystalAreas;
  /// <summary>
  /// Spine animation handles for the three cat poses. Only one cat pose is rendered at a time:
  /// catBasic while flying, catFinish after the finish line, catGameOver after the crash drop.
  /// </summary>
  private SkeletonAnimation catBasicSA;
  private SkeletonAnimation catFinishSA;
  private SkeletonAnimation catGameOverSA;
  private houseEvents houseEv;
  /// <summary>
  /// Scratch vectors for turning: flip carries the mirrored local scale, and turn carries the
  /// sideways step of ±0.12 per frame before the rag and paper factors are applied.
  /// </summary>
  internal Vector3 flip;
  internal Vector3 turn;
  /// <summary>
  /// Start positions of each cloud, read in Start; buttonReplayClick writes them back.
  /// </summary>
  private Vector3[] cloudsPos;
  /// <summary>
  /// Start positions of each star, restored on replay, because the magnet pulls stars away from
  /// their places.
  /// </summary>
  private Vector3[] starsPos;
  private Vector3[] bonusesPos;
  private Vector3[] crystalsPos;
  /// <summary>
  /// pos is a scratch vector reused across Update. crushPos holds where the cat crashed, with x
  /// forced to 0; the crash code later lowers it by 15 and uses it to place catGameOver.
  /// </summary>
  private Vector3 pos, crushPos;
  /// <summary>
  /// Start positions of the tree and cloud groups, restored on replay because scrolling and the
  /// crash camera move both groups. metersScale is computed once in Awake from the screen aspect.
  /// </summary>
  private Vector3 allCloudsPos, treesPos, metersScale;
  private Vector3 prevButtonAreaSize, nullSize;
  /// <summary>
  /// The two main state flags. With both false the level is in play. crushed leads to the drop
  /// animation and then the try-again menu, and finish leads to the win sequence. Only
  /// buttonReplayClick clears them inside the scene.
  /// </summary>
  internal bool finish, crushed;
  internal bool pause;
  /// <summary>
  /// Set when a paper lands on the cat. Only the paper tutorial reads it, and it is cleared when
  /// that tutorial is tapped or on replay.
  /// </summary>
  internal bool paperAttack;
  /// <summary>
  /// Lets the dragchute start animation and its half-speed setting happen once. Start and
  /// buttonReplayClick set it back to true; nothing else does.
  /// </summary>
  internal bool dragchuteMove;
  /// <summary>
  /// Makes FixedUpdate's win animation and sounds play only once per finish.
  /// </summary>
  internal bool playOnce;
  internal bool fall;
  /// <summary>
  /// Set on every frame of the crash drop and used once afterwards to swap the falling cat for
  /// catGameOver.
  /// </summary>
  internal bool placeCat;
  /// <summary>
  /// Makes the try-again menu's one-time setup (tween, sound, labels) run once per crash.
  /// </summary>
  internal bool tryAgainMenuShow;
  /// <summary>
  /// While true, catGameOver bounces with the same damped curve the ropes use.
  /// </summary>
  internal bool oscillateCat;
  internal bool starRightSplash;
  internal bool starLeftSplash;
  /// <summary>
  /// Asks the turning code to re-check the cat's Spine animation on the next frame when input
  /// changes, so SetAnimation is not called every frame.
  /// </summary>
  internal bool changeCatBasicAnimation;
  internal bool turnLeftPressed;
  internal bool turnRightPressed;
  internal bool showYouWin;
  internal bool ragAttack;
  /// <summary>
  /// The electrocution state. While it lasts, the wire branch runs instead of the crash branch.
  /// After wireTime runs out it clears, and the normal crash drop follows because crushed is still
  /// true.
  /// </summary>
  internal bool wire;
  /// <summary>
  /// One flag per rope, in the same order as ropes, oscillationFunc and oscillationArgument.
  /// </summary>
  internal bool[] oscillate;
  /// <summary>
  /// Index 0, 1 and 2 stand for the left, middle and right result stars. starEarnPlay starts a
  /// star's tween, and starSplashPlay emits its splash after the tween ends.
  /// </summary>
  internal bool[] starEarnPlay = new bool[3];
  internal bool[] starSplashPlay = new bool[3];
  /// <summary>
  /// When any of these four is true, scrolling, pickups by tween and player turning stop. They are
  /// set only through the matching tapTo...Mode methods.
  /// </summary>
  internal bool tapToRag;
  internal bool tapToBird;
  internal bool tapToThePlank;
  internal bool tapToThePaper;
  internal bool sharedMaterialRestore;
  /// <summary>
  /// Index 0 is elixir, 1 is magnet and 2 is dragchute, matching how bonus pickups set them and how
  /// bonusSeconds rows are read.
  /// </summary>
  internal bool[] bonusActive = new bool[3];
  /// <summary>
  /// Index 0 is elixir, 1 is magnet, 2 is dragchute and 3 is parachute. Each draw sets one of them,
  /// and the first true one in index order decides the search.
  /// </summary>
  internal bool[] bonusFly = new bool[4];
  /// <summary>
  /// crystalCatch records that this run caught the level's crystal; saveStatistics turns it into a
  /// permanent count. increaseWins is recomputed on every finish frame and only triggers a dust
  /// puff.
  /// </summary>
  internal bool crystalCatch, increaseWins;
  /// <summary>
  /// speedPercent scales every per-frame vertical motion: scrolling, the crash drop and spin, the
  /// bucket fall and the finish drift. Setting it to 0 freezes all of them. prevSpeedPercent keeps
  /// the last nonzero value so that pause and the tutorials can restore it. The three bonus timers
  /// count seconds left.
  /// </summary>
  internal float prevSpeedPercent, speedPercent, magnetTime, elixirTime, dragchuteTime;
  /// <summary>
  /// The two catSpeed factors multiply the sideways step: 1 normally, 0.2 after a rag or a paper
  /// lands. cutY is a scratch float for distances and oscillation offsets.
  /// </summary>
  internal float catSpeedWithPaper, cutY;
  internal float updateInterval;
  /// <summary>
  /// Blink countdowns for the last 1.5 seconds of elixir and dragchute; each one runs from 0.5 down
  /// to 0 and restarts.
  /// </summary>
  internal float elixirFlickTime, dragchuteFlickTime;
  /// <summary>
  /// Settings for smoke puffs after an electrocution: smokePoofCount puffs spread evenly over
  /// smokePoofTime seconds.
  /// </summary>
  internal float smokePoofTime, smokePoofTimeInterval;
  internal float timeleft;
  /// <summary>
  /// Countdowns in seconds: how long the crash drop lasts, the delay before the try-again menu, the
  /// delay before the win screen, and how long the electrocution sprite shows.
  /// </summary>
  internal float crushTime, tryAgainTime, finishTime, wireTime;
  /// <summary>
  /// Step added to the damped-oscillation argument on each frame. It is forced to 0 on every frame
  /// that is paused or in a tutorial, which freezes the bounces.
  /// </summary>
  internal float oscillationSpeed;
  internal float catSpeedWithRags;
  internal float cameraMoveTime;
  /// <summary>
  /// The offset applied on the last frame. Each frame translates by the difference between the new
  /// offset and this one, so the total displacement equals the curve's current value.
  /// </summary>
  internal float catGameOverOscillationFunc;
  /// <summary>
  /// Only checked for being above 0 to enable smoke puffs. It is set to 5 on an electrocution and
  /// back to 0 on replay.
  /// </summary>
  internal float wireRotationIncrement;
  /// <summary>
  /// Seconds a small star takes to be pulled in by the magnet; big stars use twice this.
  /// </summary>
  internal float starCatchTime;
  internal float magnetRadius;
  /// <summary>
  /// Multiplies the vertical scroll: 1 normally, 0.5 once the dragchute animation starts, 0.25 in
  /// its other branch.
  /// </summary>
  internal float dragchuteSpeedPercent;
  /// <summary>
  /// Per rope, the last applied offset and the current argument of the damped curve.
  /// </summary>
  private float[] oscillationFunc, oscillationArgument;
  internal float catGameOverOscillationArgument;
  /// <summary>
  /// Per-cloud sideways speed in units per frame, and per-star magnet countdown. A star is pulled
  /// only while its countdown is above 0.
  /// </summary>
  private float[] cloudSpeeds, starCatch;
  /// <summary>
  /// A small star adds 1 and a big star adds 50.
  /// </summary>
  internal int starsCollected;
  /// <summary>
  /// Selects which screen buttonBackClick restores: 0 leaves the level, 1 and 2 leave the store
  /// over the win or lose screen.
  /// </summary>
  internal int currentMenu;
  /// <summary>
  /// These loop counters are fields, so a method that loops on i while its caller is also looping
  /// on i changes the caller's position. k also holds direction signs and the random draw.
  /// bonusIndex points into bonuses at the bonus placed by the last draw, or is -1 when none was
  /// placed.
  /// </summary>
  internal int i, j, k, bonusIndex;
  internal int birdsCollected, smokePoofCount;
  /// <summary>
  /// Default sorting orders read in Start, used to undo the tutorial highlight and the parachute
  /// dust.
  /// </summary>
  internal int prevPauseSortingOrder, prevDustOldSortingOrder, prevPaperSortingOrder;
  /// <summary>
  /// turning records the last direction pressed (0 left, 1 right) and settles which way the cat
  /// goes when both keys are held. build first holds the level number, then its music group.
  /// </summary>
  internal int turning, build;
  /// <summary>
  /// One row per bucket in the height-sorted order: the sorting orders of child 0, the bucket
  /// itself, its parent, grandparent and great-grandparent.
  /// </summary>
  private int[ , ] prevSortingOrders;
  /// <summary>
  /// One row per rag in height order: the sorting orders of the parent, the pins and the rag.
  /// </summary>
  private int[ , ] prevRagsSortingOrders;
  private int[] prevPlanksSortingOrders;
  internal int ragIndex;
  /// <summary>
  /// Number of stars named "starBig". Each one adds 50 to starsCollected, so the star ratios and
  /// records subtract or add 49 per big star.
  /// </summary>
  internal int bigStarsCount;

  // Returns whether intersection of the two Bounds exists.
  internal bool Intersection(Bounds fBound, Bounds sBound)
  {
    // Compares only x and y. Because the comparisons are strict, boxes that just touch count as
    // intersecting: a first box with max.x 1.0 and a second box with min.x 1.0 give true.
    return !((fBound.max.x < sBound.min.x) || (fBound.min.x > sBound.max.x) || (fBound.max.y < sBound.min.y) || (fBound.min.y > sBound.max.y));
  }

  void Awake()
  {
    // Looked up in Awake rather than Start, so the meters scale is set before any Start in the
    // scene runs.
    meters = GameObject.Find("meters");
    catBasic = GameObject.Find("catBasic");
    // The scale grows linearly with width over height. For example, 720×1280 gives an aspect of
    // 0.5625, and 0.9109·0.5625+0.4668 ≈ 0.979 on both axes.
    metersScale.Set(0.9109f * Screen.width / Screen.height + 0.4668f, 0.9109f * Screen.width / Screen.height + 0.4668f, 0f);
    meters.transform.localScale = metersScale;

    // Caps Time.deltaTime at one sixtieth of a second, so no countdown in this class loses more
    // than about 0.0167 seconds on a slow frame. Scrolling distances are per frame, not per
    // second.
    Time.maximumDeltaTime = 1.0f / 60.0f;
  }

  void Start()
  {
    // GameObject.Find returns only active objects and gives null when a name is missing, so the
    // GetComponent that follows would throw. Every named object has to be present and active when
    // the level starts.
    birdsScoreLabel = GameObject.Find("birdsScoreLabel").GetComponent<UILabel>();
    birdsLabel = GameObject.Find("birdsLabel").GetComponent<UILabel>();
    birdsCollectedLabel = GameObject.Find("birdsCollectedLabel").GetComponent<UILabel>();
    starsScoreLabel = GameObject.Find("starsScoreLabel").GetComponent<UILabel>();
    starsCollectedLabel = GameObject.Find("starsCollectedLabel").GetComponent<UILabel>();
    starsLabel = GameObject.Find("starsLabel").GetComponent<UILabel>();
    totalScoreLabel = GameObject.Find("totalScoreLabel").GetComponent<UILabel>();
    totalScoreCaptionLabel = GameObject.Find("totalScoreCaptionLabel").GetComponent<UILabel>();
    youWinLabel = GameObject.Find("youWinLabel").GetComponent<UILabel>();
    pauseLabel = GameObject.Find("pauseLabel").GetComponent<UILabel>();
    tryAgainLabel = GameObject.Find("tryAgainLabel").GetComponent<UILabel>();
    youHaveLostLabel = GameObject.Find("youHaveLostLabel").GetComponent<UILabel>();
    parachutesLabel = GameObject.Find("parachutesLabel").GetComponent<UILabel>();
    timerLabel = GameObject.Find("timerLabel").GetComponent<UILabel>();
    youDontHaveParachutesLabel = GameObject.Find("youDontHaveParachutesLabel").GetComponent<UILabel>();
    crystLabel = GameObject.Find("crystCollectedLabel").GetComponent<UILabel>();
    bonusCountLabel = GameObject.Find("bonusCountLabel").GetComponent<UILabel>();
    parachutemeter = GameObject.Find("parachutemeter").GetComponent<UISprite>();
    parachutesPlus = GameObject.Find("parachutesPlus").GetComponent<UISprite>();
    crystmeter = GameObject.Find("crystmeter").GetComponent<UISprite>();
    crystPlus = GameObject.Find("crystPlus").GetComponent<UISprite>();
    bonusCount = GameObject.Find("bonusCount").GetComponent<UISprite>();
    starSplash = GameObject.Find("starSplash");
    starLeft = GameObject.Find("starLeft");
    starMiddle = GameObject.Find("starMiddle");
    starRight = GameObject.Find("starRight");
    feathers = GameObject.Find("feathers");
    smallClouds = GameObject.Find("smallClouds");
    dustOld = GameObject.Find("dustOld");
    gameOverForm = GameObject.Find("gameOverForm");
    levelBackground = GameObject.Find("levelBackground");
    backgroundPause = GameObject.Find("backgroundPause");
    finishLine = GameObject.Find("finish0Image");
    catWire = GameObject.Find("catWire");
    smoke = GameObject.Find("smoke");
    tapToThePlankLabel = GameObject.Find("tapToThePlankLabel");
    tapToTheBirdLabel = GameObject.Find("tapToTheBirdLabel");
    // The bird tutorial's arrow is taken as the first child of its label; tapToTheBirdMode shows
    // it and plays its animation.
    arrow = tapToTheBirdLabel.transform.GetChild(0).gameObject;
    tapToRagsLabel = GameObject.Find("tapToRagsLabel");
    tapToThePaperLabel = GameObject.Find("tapToThePaperLabel");
    feathersBlue = GameObject.Find("feathersBlue");
    allClouds = GameObject.Find("clouds");
    parachute = GameObject.Find("parachute");
    parachuteGhost = GameObject.Find("parachuteGhost");
    cameraUI = GameObject.Find("cameraUI");
    buttonBonus = GameObject.Find("buttonBonus");
    magnet = GameObject.Find("magnet");
    dragchute = GameObject.Find("dragchute");
    paperCat = GameObject.Find("paperCat");
    store = GameObject.Find("store");
    allTrees = GameObject.Find("trees");
    starSplashShuriken = GameObject.Find("starSplashShuriken");
    starBigSplashShuriken = GameObject.Find("starBigSplashShuriken");
    statistics = GameObject.Find("stats").GetComponent<stats>();
    sfx = GameObject.Find("sfx");
    music = GameObject.Find("music");
    starCatchSound = GameObject.Find("starCatchSound");
    catWireSound = GameObject.Find("catWireSound");
    clip = music.GetComponent<sound>();
    // Each object's tag decides which collision loop in Update handles it. For example, a "Roof"
    // hit scatters roofParts, while a "Loggia" hit only raises dust.
    birds = GameObject.FindGameObjectsWithTag("Bird");
    conditioners = GameObject.FindGameObjectsWithTag("Conditioner");
    ropes = GameObject.FindGameObjectsWithTag("MovableRope");
    stars = GameObject.FindGameObjectsWithTag("Star");
    windowFlowers = GameObject.FindGameObjectsWithTag("WindowFlowers");
    flinders = GameObject.FindGameObjectsWithTag("Flinder");
    boxes = GameObject.FindGameObjectsWithTag("Box");
    pipes = GameObject.FindGameObjectsWithTag("Pipe");
    flashes = GameObject.FindGameObjectsWithTag("Flash");
    buckets = GameObject.FindGameObjectsWithTag("Bucket");
    nests = GameObject.FindGameObjectsWithTag("Nest");
    transformers = GameObject.FindGameObjectsWithTag("Transformer");
    transformerParts = GameObject.FindGameObjectsWithTag("TransformerPart");
    advertisements = GameObject.FindGameObjectsWithTag("Advertisement");
    clouds = GameObject.FindGameObjectsWithTag("Cloud");
    rags = GameObject.FindGameObjectsWithTag("Rags");
    roofs = GameObject.FindGameObjectsWithTag("Roof");
    roofParts = GameObject.FindGameObjectsWithTag("RoofPart");
    loggias = GameObject.FindGameObjectsWithTag("Loggia");
    planks = GameObject.FindGameObjectsWithTag("Plank");
    papers = GameObject.FindGameObjectsWithTag("Paper");
    bonuses = GameObject.FindGameObjectsWithTag("Bonus");
    crystals = GameObject.FindGameObjectsWithTag("Crystal");
    crystalAreas = GameObject.FindGameObjectsWithTag("CrystalArea");
    stoneImages = GameObject.FindGameObjectsWithTag("StoneImage");
    windowImages = GameObject.FindGameObjectsWithTag("Window");

    // Save default sorting orders.
    prevPauseSortingOrder   = backgroundPause.renderer.sortingOrder;
    prevDustOldSortingOrder = dustOld.renderer.sortingOrder;
    prevPaperSortingOrder   = paperCat.renderer.sortingOrder;
    // Exchange sort, highest y first: after pass i, buckets[i] holds the highest remaining bucket.
    // Because of this, index 0 is the first bucket the descending cat reaches, and
    // prevSortingOrders rows follow the same order.
    for (i = 0; i < buckets.Length; i++)
    {
      for (j = i; j < buckets.Length; j++)
      {
        if (buckets[i].transform.position.y <= buckets[j].transform.position.y)
        {
          GameObject exchangeObject = buckets[i];
          buckets[i] = buckets[j];
          buckets[j] = exchangeObject;
        }
      }
    }
    // Needs three renderer-bearing ancestors above each bucket; a shallower hierarchy makes the
    // parent chain access fail.
    prevSortingOrders = new int[buckets.Length, 5];
    for (i = 0; i < buckets.Length; i++)
    {
      prevSortingOrders[i, 0] = buckets[i].transform.GetChild(0).renderer.sortingOrder;
      prevSortingOrders[i, 1] = buckets[i].renderer.sortingOrder;
      prevSortingOrders[i, 2] = buckets[i].transform.parent.renderer.sortingOrder;
      prevSortingOrders[i, 3] = buckets[i].transform.parent.transform.parent.renderer.sortingOrder;
      prevSortingOrders[i, 4] = buckets[i].transform.parent.transform.parent.transform.parent.renderer.sortingOrder;
    }

    // Same highest-first exchange sort as the buckets, so each prevRagsSortingOrders row matches
    // its rag by index.
    for (i = 0; i < rags.Length; i++)
    {
      for (j = i; j < rags.Length; j++)
      {
        if (rags[i].transform.position.y <= rags[j].transform.position.y)
        {
          GameObject exchangeObject = rags[i];
          rags[i] = rags[j];
          rags[j] = exchangeObject;
        }
      }
    }
    // The pins renderer comes from the ragsMove component on each rag, so every rag has to carry
    // one.
    prevRagsSortingOrders = new int[rags.Length, 3];
    for (i = 0; i < rags.Length; i++)
    {
      prevRagsSortingOrders[i, 0] = rags[i].transform.parent.renderer.sortingOrder;
      prevRagsSortingOrders[i, 1] = rags[i].GetComponent<ragsMove>().pins.renderer.sortingOrder;
      prevRagsSortingOrders[i, 2] = rags[i].renderer.sortingOrder;
    }

    // Same highest-first sort for planks. Each plank keeps a single sorting order, restored after
    // the plank tutorial.
    for (i = 0; i < planks.Length; i++)
    {
      for (j = i; j < planks.Length; j++)
      {
        if (planks[i].transform.position.y <= planks[j].transform.position.y)
        {
          GameObject exchangeObject = planks[i];
          planks[i] = planks[j];
          planks[j] = exchangeObject;
        }
      }
    }
    prevPlanksSortingOrders = new int[planks.Length];
    for (i = 0; i < planks.Length; i++)
    {
      prevPlanksSortingOrders[i] = planks[i].renderer.sortingOrder;
    }

    // Magnet countdowns start at 0 (idle), and star positions are recorded for replay.
    starsPos = new Vector3[stars.Length];
    starCatch = new float[stars.Length];
    for (i = 0; i < starCatch.Length; i ++)
    {
      starCatch[i] = 0;
      starsPos[i] = stars[i].transform.position;
    }
    houseEv = GameObject.Find("scripts").GetComponent<houseEvents>();
    catBasicSA = catBasic.GetComponent<SkeletonAnimation>();
    catFinish = GameObject.Find("catFinish");
    catFinishSA = catFinish.GetComponent<SkeletonAnimation>();
    catGameOver = GameObject.Find("catGameOver");
    catGameOverSA = catGameOver.GetComponent<SkeletonAnimation>();
    treesPos = allTrees.transform.position;
    // Start positions for replay, taken before any scrolling.
    cloudsPos = new Vector3[clouds.Length];
    for (i = 0; i < cloudsPos.Length; i++)
    {
      cloudsPos[i] = clouds[i].transform.position;
    }
    // Each cloud drifts right by 0.003 to 0.005 units per frame; Update draws a new speed whenever
    // a cloud wraps around.
    cloudSpeeds = new float[clouds.Length];
    for (i = 0; i < cloudSpeeds.Length; i++)
    {
      cloudSpeeds[i] = UnityEngine.Random.Range(0.003f, 0.005f);
    }
    allCloudsPos = allClouds.transform.position;
    // Tints the smoke particles mid-grey through their renderer's material.
    smoke.particleEmitter.renderer.material.color = new Color(0.5f, 0.5f, 0.5f);

    buttonTurnLeft = GameObject.Find("buttonTurnLeft");
    buttonTurnRight = GameObject.Find("buttonTurnRight");
    buttonPause = GameObject.Find("buttonPause");
    buttonBack = GameObject.Find("buttonBack");
    buttonReplay = GameObject.Find("buttonReplay");
    buttonBuy = GameObject.Find("buttonBuy");
    buttonForward = GameObject.Find("buttonForward");
    buttonTryAgainReplay = GameObject.Find("buttonTryAgainReplay");
    buttonHomeP = GameObject.Find("buttonHomeP");
    buttonReplayP = GameObject.Find("buttonReplayP");
    buttonZone = GameObject.Find("buttonsZone");
    // Sizes the three rope arrays to the number of ropes, with every rope at rest.
    oscillate = new bool[ropes.Length];
    oscillationFunc = new float[ropes.Length];
    oscillationArgument = new float[ropes.Length];
    for (i = 0; i < oscillate.Length; i++)
    {
      oscillate[i] = false;
      oscillationArgument[i] = oscillationFunc[i] = 0f;
    }
    timeleft = updateInterval;
    starRightSplash = starLeftSplash = changeCatBasicAnimation = false;
    starSplashPlay[2] = starSplashPlay[1] = starSplashPlay[0] = starEarnPlay[2] = starEarnPlay[1] = starEarnPlay[0] = false;
    bonusFly[3] = bonusFly[2] = bonusFly[1] = bonusFly[0] = false;
    // Resets all state flags. tryAgainMenuShow, playOnce and sharedMaterialRestore start true
    // because each one triggers one-time work.
    finish = crushed = turnLeftPressed = turnRightPressed = showYouWin = ragAttack = wire = pause = placeCat = fall = oscillateCat = tapToThePaper = tapToBird = tapToRag = increaseWins = crystalCatch = tapToThePlank = false;
    tryAgainMenuShow = playOnce = sharedMaterialRestore = true;
    dragchuteMove = true;
    // bonusSeconds is indexed by bonus kind and then by the current upgrade level of that kind, so
    // upgrades change how long each bonus lasts.
    elixirTime = statistics.bonusSeconds[0, statistics.bonusUpgrade[0]];
    magnetTime = statistics.bonusSeconds[1, statistics.bonusUpgrade[1]];
    dragchuteTime = statistics.bonusSeconds[2, statistics.bonusUpgrade[2]];
    currentMenu = 0;
    // The dragchute factor stays at 1, so scrolling is not slowed until a dragchute is active.
    dragchuteSpeedPercent = 1.0f;
    magnetRadius = 7.2f; // 144 / 20.0f = 7.2.
    starCatchTime = 9;
    elixirFlickTime = 0.5f;
    dragchuteFlickTime = 0.5f;
    // Base fall speed. Scrolling moves the cat 0.09·1.5 = 0.135 units per frame before the
    // dragchute factor.
    prevSpeedPercent = 1.5f;
    speedPercent = 1.5f;
    catSpeedWithRags = 1.0f;
    catSpeedWithPaper = 1.0f;
    updateInterval = 0.0125f;
    crushTime = 1.4f;
    wireTime = 0.5f;
    wireRotationIncrement = 0f;
    cameraMoveTime = 0.9f;
    tryAgainTime = 2f;
    finishTime = 2f;
    oscillationSpeed = 0.018f;
    catGameOverOscillationFunc = 0f;
    catGameOverOscillationArgument = 0f;
    smokePoofTime = 1f;
    smokePoofCount = 8;
    // 1 second split over 8 puffs gives one puff every 0.125 seconds.
    smokePoofTimeInterval = smokePoofTime / smokePoofCount;
    bigStarsCount = birdsCollected = starsCollected = turning = 0;
    bonusActive[1] = bonusActive[0] = bonusActive[2] = false;
    // For example, "level14" becomes "14", so build is 14 and currentLevel is 13. The music group
    // is then (14−1)/6+1 = 3: levels 1–6 use group 1, 7–12 group 2, 13–18 group 3.
    string strToCut = Application.loadedLevelName;
    strToCut = strToCut.Replace("level", string.Empty);
    int.TryParse(strToCut, out build);
    statistics.currentLevel = build - 1;
    build = (build - 1) / 6 + 1;
    // Level music plays only when the music setting is above 0; levelMusic needs an entry at every
    // group index that is used.
    if (statistics.musicTrigger > 0)
    {
      music.audio.volume = 1f;
      music.audio.clip = clip.levelMusic[build];
      music.audio.Play();
    }
    // The parachute tween ends at world point (0, −1, 0), converted through the parachute's own
    // transform.
    parachute.GetComponent<TweenPosition>().to = parachute.transform.InverseTransformPoint(0f, -1f, 0f);

    // Adds bonusClick to the bonus button only if it is missing; the Down arrow handler later
    // calls its OnClick.
    NGUITools.AddMissingComponent<bonusClick>(buttonBonus);
    bonusCountLabel.enabled = false;
    bonusCount.enabled = false;
    buttonBonus.GetComponent<UISprite>().enabled = false;
    buttonBonus.collider.enabled = false;
    for (i = 0; i < buttonBonus.transform.childCount; i++)
    {
      if (buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>() != null)
      {
        buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = false;
      }
    }
    // The bonus button shows only when a bonus is selected (index above −1) and at least one of
    // that kind is owned. Otherwise it stays hidden and cannot be clicked.
    if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
    {
      bonusCountLabel.enabled = true;
      bonusCount.enabled = true;
      buttonBonus.GetComponent<UISprite>().enabled = true;
      buttonBonus.collider.enabled = true;
      for (i = 0; i < buttonBonus.transform.childCount; i++)
      {
        // Among the button's children, only the icon named "bonus" plus the selected index, such
        // as "bonus2", is shown.
        if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
        {
          buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = true;
        }
      }
      bonusCountLabel.text = statistics.bonusCount[statistics.bonusSelected] + "";
    }
    for (i = 0; i < stars.Length; i++)
    {
      if (stars[i].name == "starBig")
      {
        bigStarsCount++;
      }
    }
    // −1 means that no flying bonus is placed this run; Update checks it before touching
    // bonuses[bonusIndex].
    bonusIndex = -1;
    // A flying bonus appears only after the win counter reaches maxWins. The counter then resets,
    // and a new threshold of 1 to 3 wins is drawn.
    if (statistics.wins >= statistics.maxWins)
    {
      statistics.maxWins = UnityEngine.Random.Range(1, 4);
      statistics.wins = 0;
      for (i = 0; i < bonusFly.Length; i++)
      {
        bonusFly[i] = false;
      }
      // k is 0–99: 0–60 picks dragchute (61%), 61–70 elixir (10%), 71–80 parachute (10%) and 81–99
      // magnet (19%). The bound of 100 is never drawn.
      k = UnityEngine.Random.Range(0, 100);
      if ((k >= 0) && (k <= 60))
      {
        bonusFly[2] = true;
      }
      if ((k >= 61) && (k <= 70))
      {
        bonusFly[0] = true;
      }
      if ((k >= 71) && (k <= 80))
      {
        bonusFly[3] = true;
      }
      if ((k >= 81) && (k <= 100))
      {
        bonusFly[1] = true;
      }
      // Each search leaves i at the first bonus with the wanted name, or at bonuses.Length if
      // there is none.
      if (bonusFly[0])
      {
        for (i = 0; i < bonuses.Length; i++)
        {
          if ((bonuses[i].name == "elixirBonus"))
          {
            break;
          }
        }
      }
      else if (bonusFly[1])
      {
        for (i = 0; i < bonuses.Length; i++)
        {
          if ((bonuses[i].name == "magnetBonus"))
          {
            break;
          }
        }
      }
      else if (bonusFly[2])
      {
        for (i = 0; i < bonuses.Length; i++)
        {
          if ((bonuses[i].name == "dragchuteBonus"))
          {
            break;
          }
        }
      }
      else if (bonusFly[3])
      {
        for (i = 0; i < bonuses.Length; i++)
        {
          if ((bonuses[i].name == "parachuteBonus"))
          {
            break;
          }
        }
      }
      // If the drawn kind is not in the scene, the dragchute bonus is used instead.
      if (i >= bonuses.Length)
      {
        for (i = 0; i < bonuses.Length; i++)
        {
          if ((bonuses[i].name == "dragchuteBonus"))
          {
            break;
          }
        }
      }
      bonusIndex = i;
      // The bonus is placed inside the cat's sideways range of ±3.15 and between −30 and −20 in
      // height.
      bonuses[i].transform.parent.position = new Vector3(UnityEngine.Random.Range(-3.15f, 3.15f), UnityEngine.Random.Range(-20f, -30f));
      bonuses[i].collider2D.enabled = true;
      bonuses[i].renderer.enabled = true;
      bonuses[i].animation.enabled = true;
      bonuses[i].GetComponent<bonusMove>().enabled = true;
      bonuses[i].GetComponent<bonusShurikenEmit>().enabled = true;
      bonuses[i].animation.Play();
    }
    // disposableCrystals holds one entry per level. Below 1, the crystal has already been taken,
    // so every crystal is hidden and made unreachable; otherwise all of them are shown.
    if (statistics.disposableCrystals[statistics.currentLevel] < 1)
    {
      for (i = 0; i < crystals.Length; i++)
      {
        crystals[i].collider2D.enabled = false;
        crystals[i].renderer.enabled = false;
        crystals[i].animation.enabled = false;
        crystals[i].GetComponent<bonusShurikenEmit>().enabled = false;
      }
    }
    else
    {
      for (i = 0; i < crystals.Length; i++)
      {
        crystals[i].collider2D.enabled = true;
        crystals[i].renderer.enabled = true;
        crystals[i].animation.enabled = true;
        crystals[i].GetComponent<bonusShurikenEmit>().enabled = true;
      }
    }
  }

  void FixedUpdate() // Update tick every 0.02 seconds.
  {
    // Each physics step after the finish keeps the flying cat hidden and the finish cat shown.
    // playOnce makes the finish animation (no loop), the win flag, the music stop and the two
    // sounds happen only on the first step.
    if (finish)
    {
      catBasic.renderer.enabled = false;
      catFinish.renderer.enabled = true;
      if (playOnce)
      {
        catFinishSA.state.SetAnimation(0, "finish", false);
        playOnce = false;
        showYouWin = true;
        music.audio.Stop();
        sfx.audio.PlayOneShot(clip.win[UnityEngine.Random.Range(0, clip.win.Length)]);
        sfx.audio.PlayOneShot(clip.catHappy[UnityEngine.Random.Range(0, clip.catHappy.Length)]);
      }
    }
  }
// Keyboard check.
  void Update() // Update tick every frame.
  {
    // Escape acts like the back button in every state, including the store screens.
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      buttonBackClick();
    }
    // Changes made through sharedMaterial are not undone by reloading the scene, so the cat's tint
    // is set back to opaque once, on the first frame the material exists.
    if (sharedMaterialRestore && (catBasic.renderer.sharedMaterial != null))
    {
      catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 1f);
      sharedMaterialRestore = false;
    }
    // The elixir runs only while play is not frozen, so pausing or a tutorial stops its timer.
    if (bonusActive[0])
    {
      if (!tapToBird && !tapToRag && !tapToThePaper && !tapToThePlank && !pause)
      {
        elixirTime -= Time.deltaTime;
        // During the elixir the level crystal turns half-transparent and cannot be collected,
        // unless the cat has already crashed.
        for (i = 0; i < crystals.Length; i++)
        {
          if (statistics.disposableCrystals[statistics.currentLevel] > 0)
          {
            if (!crushed)
            {
              crystals[i].collider2D.enabled = false;
              crystals[i].renderer.material.color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
              crystals[i].collider2D.enabled = true;
              crystals[i].renderer.material.color = new Color(1f, 1f, 1f, 1f);
            }
          }
        }
        // With more than 2 seconds left, the cat is half-transparent. Between 2 and 1.5 seconds
        // neither branch runs, so that tint stays. From 1.5 seconds down the cat blinks, and at 0
        // everything is restored.
        if ((elixirTime > 2) && (elixirTime <= statistics.bonusSeconds[0, statistics.bonusUpgrade[0]]))
        {
          catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 0.5f);
        }
        else if (elixirTime <= 1.5f)
        {
          if (elixirTime <= 0f)
          {
            catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 1f);
            bonusActive[0] = false;
            // Resets the timer to the full duration for the next use and restores the crystals.
            elixirTime = statistics.bonusSeconds[0, statistics.bonusUpgrade[0]];
            elixirFlickTime = 0.5f;
            for (i = 0; i < crystals.Length; i++)
            {
              crystals[i].collider2D.enabled = true;
              crystals[i].renderer.material.color = new Color(1f, 1f, 1f, 1f);
            }
          }
          else
          {
            // elixirFlickTime runs from 0.5 to 0 and restarts, giving a 0.5-second blink: opaque
            // above 0.25, half-transparent below.
            elixirFlickTime -= Time.deltaTime;
            if ((elixirFlickTime > 0.25f) && (elixirFlickTime <= 0.5f))
            {
              catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 1f);
            }
            else if ((elixirFlickTime > 0f) && (elixirFlickTime <= 0.25f))
            {
              catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
              elixirFlickTime = 0.5f;
            }
          }
        }
      }
    }
    // Everything in this block pauses during pause and the tutorials: bucket falls, clouds, the
    // magnet and star pulls.
    if (!tapToBird && !tapToRag && !tapToThePaper && !tapToThePlank && !pause) // Scrolling the game.
    {
      // A clicked bucket hides its parts and drops its inner sprite by 0.15·speedPercent, spinning
      // it 12·speedPercent degrees each frame. Clicking a bucket also counts as completing the
      // bucket tutorial.
      for (i = 0; i < buckets.Length; i++)
      {
        if (buckets[i].GetComponent<bucketClick>().click)
        {
          statistics.tappedToBucket = 1;
          buckets[i].collider2D.enabled = false;
          buckets[i].transform.GetChild(0).renderer.enabled = false;
          buckets[i].renderer.enabled = false;
          buckets[i].transform.GetChild(0).transform.GetChild(0).renderer.enabled = true;
          buckets[i].transform.GetChild(0).transform.GetChild(0).transform.Translate(0, -0.15f * speedPercent, 0.0f);
          buckets[i].transform.GetChild(0).transform.GetChild(0).transform.Rotate(Vector3.forward, 12 * speedPercent);
        }
      }
      // A cloud past x = 6.5 jumps back to −6.5 with a new random speed, so the clouds cycle
      // across the screen.
      for (i = 0; i < clouds.Length; i++)
      {
        clouds[i].transform.Translate(cloudSpeeds[i], 0f, 0f);
        if (clouds[i].transform.position.x > 6.5f)
        {
          pos = clouds[i].transform.position;
          pos.x = -6.5f;
          clouds[i].transform.position = pos;
          cloudSpeeds[i] = UnityEngine.Random.Range(0.003f, 0.005f);
        }
      }
      // The magnet runs until its time is up. While it runs, any idle star within magnetRadius of
      // the cat's collider center starts a pull countdown.
      if (bonusActive[1])
      {
        magnet.renderer.enabled = true;
        magnetTime -= Time.deltaTime;
        if (magnetTime > 0)
        {
          for (i = 0; i < stars.Length; i++)
          {
            if (starCatch[i] <= 0)
            {
              cutY = Mathf.Sqrt((stars[i].transform.position.x - catBasic.collider2D.bounds.center.x) *
                                (stars[i].transform.position.x - catBasic.collider2D.bounds.center.x) +
                                (stars[i].transform.position.y - catBasic.collider2D.bounds.center.y) *
                                (stars[i].transform.position.y - catBasic.collider2D.bounds.center.y)); // Distance between cat and star in a straight line in meters.
              if (cutY <= magnetRadius)// 7.2 meters
              {
                // Big stars get double the pull time, so they travel the same distance more
                // slowly.
                if (stars[i].name == "star")
                {
                  starCatch[i] = starCatchTime;
                }
                else
                {
                  starCatch[i] = starCatchTime * 2;
                }
              }
            }
          }
        }
        else
        {
          // On expiry the timer resets to full. The magnet's animation is set to play once and
          // stop rather than loop, and buttonReplayClick sets it back to Loop.
          magnetTime = statistics.bonusSeconds[1, statistics.bonusUpgrade[1]];
          bonusActive[1] = false;
          magnet.animation.wrapMode = WrapMode.Once;
        }
      }
      // Each frame a pulled star moves toward the cat's center by the fraction (T−starCatch)/T of
      // the remaining gap, with T = 9 for small stars and 18 for big ones. Right after capture the
      // fraction is 0; 0.9 seconds later a small star has 8.1 left and closes 0.1 of its gap. The
      // gap is measured again every frame, so the star follows a moving cat and speeds up.
      for (i = 0; i < stars.Length; i++)
      {
        if (starCatch[i] > 0)
        {
          pos.Set(stars[i].transform.position.x - (stars[i].transform.position.x - catBasic.collider2D.bounds.center.x) * ((stars[i].name == "star" ? (starCatchTime) : (starCatchTime * 2)) - starCatch[i]) / (stars[i].name == "star" ? (starCatchTime) : (starCatchTime * 2)),
                  stars[i].transform.position.y - (stars[i].transform.position.y - catBasic.collider2D.bounds.center.y) * ((stars[i].name == "star" ? (starCatchTime) : (starCatchTime * 2)) - starCatch[i]) / (stars[i].name == "star" ? (starCatchTime) : (starCatchTime * 2)), 0f);
          stars[i].transform.position = pos;
        }
        // Every star's countdown keeps falling, below 0 too. Values at or below 0 count as idle,
        // so the magnet can grab the star again.
        starCatch[i] -= Time.deltaTime;
      }
    }
    // The dragchute also freezes with pause and the tutorials. Like the elixir, it hides the
    // crystal from collection while the cat is uncrashed.
    if (!tapToBird && !tapToRag && !tapToThePaper && !tapToThePlank && !pause && bonusActive[2])
    {
      dragchute.renderer.enabled = true;
      for (i = 0; i < crystals.Length; i++)
      {
        if (statistics.disposableCrystals[statistics.currentLevel] > 0)
        {
          if (!crushed)
          {
            crystals[i].collider2D.enabled = false;
            crystals[i].renderer.material.color = new Color(1f, 1f, 1f, 0.5f);
          }
          else
          {
            crystals[i].collider2D.enabled = true;
            crystals[i].renderer.material.color = new Color(1f, 1f, 1f, 1f);
          }
        }
      }
      // When the dragchute animation is not playing and the one-shot gate is open, the timer is
      // set to the full duration, the fall is halved and the animation is played from the start.
      // The gate then closes.
      if (!dragchute.animation.isPlaying)
      {
        if (dragchuteMove)
        {
          dragchuteTime = statistics.bonusSeconds[2, statistics.bonusUpgrade[2]];
          dragchuteSpeedPercent = 0.5f;
          dragchute.animation.Rewind("dragchuteMove");
          dragchute.animation.Play("dragchuteMove");
          dragchuteMove = false;
        }
      }
      else if (dragchuteMove)
      {
        dragchuteSpeedPercent = 0.25f;
      }
      // Same pattern as the elixir: solid above 2 seconds, blinking every 0.5 seconds below 1.5,
      // then at 0 the dragchute is hidden, the timer reset, full speed restored and the crystals
      // shown again.
      dragchuteTime -= Time.deltaTime;
      if ((dragchuteTime > 2) && (dragchuteTime <= statistics.bonusSeconds[2, statistics.bonusUpgrade[2]]))
      {
        dragchute.renderer.material.color = new Color(1f, 1f, 1f, 1f);
      }
      else if (dragchuteTime <= 1.5f)
      {
        if (dragchuteTime <= 0f)
        {
          dragchute.renderer.material.color = new Color(1f, 1f, 1f, 1f);
          dragchute.renderer.enabled = bonusActive[2] = false;
          dragchuteTime = statistics.bonusSeconds[2, statistics.bonusUpgrade[2]];
          dragchuteFlickTime = 0.5f;
          dragchuteSpeedPercent = 1f;
          for (i = 0; i < crystals.Length; i++)
          {
            crystals[i].collider2D.enabled = true;
            crystals[i].renderer.material.color = new Color(1f, 1f, 1f, 1f);
          }
        }
        else
        {
          dragchuteFlickTime -= Time.deltaTime;
          if ((dragchuteFlickTime > 0.25f) && (dragchuteFlickTime <= 0.5f))
          {
            dragchute.renderer.material.color = new Color(1f, 1f, 1f, 1f);
          }
          else if ((dragchuteFlickTime > 0) && (dragchuteFlickTime <= 0.25f))
          {
            dragchute.renderer.material.color = new Color(1f, 1f, 1f, 0.5f);
          }
          else
          {
            dragchuteFlickTime = 0.5f;
          }
        }
      }
    }
    // Star pickup runs on every frame, frozen or not, but frozen frames do not move the cat.
    // Collected stars keep their disabled collider until replay, so each star counts once.
    for (i = 0; i < stars.Length; i++)
    {
      if (stars[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, stars[i].collider2D.bounds))
      {
        // A small star adds 1 and restarts its sound; a big star adds 50 and plays a one-shot.
        // Both emit a burst from a particle system moved onto the star.
        if ((stars[i].name == "star"))
        {
          starsCollected++;
          starCatchSound.audio.Stop();
          starCatchSound.audio.Play();
          starSplashShuriken.transform.position = stars[i].transform.position;
          starSplashShuriken.particleSystem.Emit(12); // Emit particles manually.
        }
        else
        {
          starsCollected += 50;
          sfx.audio.PlayOneShot(clip.bigStarCatch[UnityEngine.Random.Range(0, clip.bigStarCatch.Length)]);
          starBigSplashShuriken.transform.position = stars[i].transform.position;
          starBigSplashShuriken.particleSystem.Emit(15); // Emit particles manually.
        }
        stars[i].collider2D.enabled = false;
        stars[i].renderer.enabled = false;
        stars[i].GetComponent<Animator>().enabled = false;
        starsCollectedLabel.text = starsCollected.ToString();
      }
    }
    // Forced on every frame, so the papers and the rope bounces stay frozen whenever play is
    // frozen and start again by themselves afterwards.
    if (pause || tapToRag || tapToBird || tapToThePaper || tapToThePlank)
    {
      for (i = 0; i < papers.Length; i++)
      {
        papers[i].animation["paper"].speed = 0;
        papers[i].renderer.GetComponent<paperMove>().enabled = false;
      }
      oscillationSpeed = 0;
    }
    else
    {
      for (i = 0; i < papers.Length; i++)
      {
        papers[i].animation["paper"].speed = 1;
        papers[i].renderer.GetComponent<paperMove>().enabled = true;
      }
      oscillationSpeed = 0.018f;
    }
    // Obstacle tests run only before a crash, and only without the elixir; the elixir makes the
    // cat pass through every obstacle, rag, paper and nest. Each loop stops at its first hit, but
    // later loops still run in the same frame, so one frame can register hits on several kinds and
    // play several crash sounds.
    if (!crushed)
    {
      // Intersections checking.
      if (!bonusActive[0])
      {
        // Flowers that were already smashed stay unrendered until replay and are skipped, so each
        // one can crash the cat only once.
        for (i = 0; i < windowFlowers.Length; i++)
        {
          if (windowFlowers[i].renderer.enabled)
          {
            if (Intersection(catBasic.collider2D.bounds, windowFlowers[i].collider2D.bounds))
            {
              dustOld.transform.position = windowFlowers[i].transform.position;
              dustOld.particleEmitter.Emit();
              windowFlowers[i].renderer.enabled = false;
              crushed = fall = true;
              music.audio.Stop();
              sfx.audio.PlayOneShot(clip.flowersCrush[UnityEngine.Random.Range(0, clip.flowersCrush.Length)]);
              break;
            }
          }
        }
        // Most crashes set both crushed and fall. fall lets the crash branch below change the
        // animation and play the crash sounds once. Dust is placed at the bottom of the cat's
        // renderer.
        for (i = 0; i < conditioners.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, conditioners[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            crushed = fall = true;
            music.audio.Stop();
            sfx.audio.PlayOneShot(clip.conditionerCrush[UnityEngine.Random.Range(0, clip.conditionerCrush.Length)]);
            break;
          }
        }
        // A plank whose collider is disabled is passed safely.
        for (i = 0; i < planks.Length; i++)
        {
          if (planks[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, planks[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            crushed = fall = true;
            music.audio.Stop();
            music.audio.PlayOneShot(clip.plankCrush[UnityEngine.Random.Range(0, clip.plankCrush.Length)]);
            break;
          }
        }
        for (i = 0; i < boxes.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, boxes[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            boxes[i].renderer.enabled = false;
            crushed = fall = true;
            // Every flinder is launched from the box. Even indices fly right and odd ones left,
            // each at a random spin of 130–350 and a random velocity.
            for (j = 0; j < flinders.Length; j++)
            {
              k = ((j % 2) == 0) ? 1 : -1; // Direction. 1 or -1.
              flinders[j].renderer.enabled = true;
              flinders[j].transform.position = boxes[i].transform.position;
              flinders[j].rigidbody2D.angularVelocity = k * UnityEngine.Random.Range(130f, 350f);
              flinders[j].rigidbody2D.velocity = new Vector2(k * UnityEngine.Random.Range(2f, 6f), UnityEngine.Random.Range(1f, 6f));
            }
            music.audio.Stop();
            sfx.audio.PlayOneShot(clip.boxCrush[UnityEngine.Random.Range(0, clip.boxCrush.Length)]);
            break;
          }
        }
        // The electrocution swaps the cat for catWire and sets wireRotationIncrement, which later
        // turns on the smoke puffs. No dust is emitted here.
        for (i = 0; i < flashes.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, flashes[i].collider2D.bounds))
          {
            catBasic.renderer.enabled = false;
            crushed = fall = wire = true;
            catWire.renderer.enabled = true;
            catWire.GetComponent<Animator>().enabled = true;
            wireRotationIncrement = 5f;
            catWireSound.audio.Play();
            break;
          }
        }
        for (i = 0; i < transformers.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, transformers[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            transformers[i].GetComponent<Animator>().enabled = transformers[i].renderer.enabled = transformers[i].transform.parent.renderer.enabled = false;
            transformers[i].transform.GetChild(0).renderer.enabled = true;
            transformers[i].transform.GetChild(0).transform.GetChild(0).renderer.enabled = true;
            crushed = fall = true;
            // Parts fly opposite to the transformer's facing: a parent with x scale of 0 or more
            // sends them left (−1).
            k = (transformers[i].transform.parent.localScale.x >= 0) ? -1 : 1; // Direction. 1 or -1.
            for (j = 0; j < transformerParts.Length; j++)
            {
              transformerParts[j].renderer.enabled = true;
              transformerParts[j].transform.position = transformers[i].transform.position;
              transformerParts[j].rigidbody2D.angularVelocity = k * UnityEngine.Random.Range(130f, 350f);
              transformerParts[j].rigidbody2D.velocity = new Vector2(k * UnityEngine.Random.Range(2f, 6f), UnityEngine.Random.Range(1f, 6f));
            }
            music.audio.Stop();
            sfx.audio.PlayOneShot(clip.transformatorCrush[UnityEngine.Random.Range(0, clip.transformatorCrush.Length)]);
            break;
          }
        }
        for (i = 0; i < pipes.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, pipes[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            pipes[i].renderer.enabled = false;
            pipes[i].transform.GetChild(0).renderer.enabled = true;
            crushed = fall = true;
            music.audio.Stop();
            sfx.audio.PlayOneShot(clip.tubeCrush[UnityEngine.Random.Range(0, clip.tubeCrush.Length)]);
            break;
          }
        }
        for (i = 0; i < advertisements.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, advertisements[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            advertisements[i].renderer.enabled = false;
            advertisements[i].transform.GetChild(0).renderer.enabled = true;
            crushed = fall = true;
            music.audio.Stop();
            sfx.audio.PlayOneShot(clip.colaCrush[UnityEngine.Random.Range(0, clip.colaCrush.Length)]);
            break;
          }
        }
        // Clicked buckets have their collider turned off above, so only an unclicked bucket
        // crashes the cat.
        for (i = 0; i < buckets.Length; i++)
        {
          if (buckets[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, buckets[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            crushed = fall = true;
            music.audio.Stop();
            break;
          }
        }
        // Only one rag can attach per run. It slows sideways movement to 0.2 and does not crash
        // the cat.
        if (!ragAttack)
        {
          for (i = 0; i < rags.Length; i++)
          {
            if (rags[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, rags[i].collider2D.bounds))
            {
              smallClouds.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
              smallClouds.particleEmitter.Emit();
              rags[i].renderer.enabled = rags[i].collider2D.enabled = false;
              // The loose rag sprite is reparented under the cat at the cat's center and scaled up
              // from ragsCatScale, so it travels with the cat until replay puts it back.
              rags[i].GetComponent<ragsMove>().rag.transform.parent = catBasic.transform;
              rags[i].GetComponent<ragsMove>().rag.renderer.enabled = true;
              rags[i].GetComponent<ragsMove>().rag.transform.position = catBasic.collider2D.bounds.center;
              rags[i].GetComponent<ragsMove>().rag.transform.localScale = rags[i].GetComponent<ragsMove>().ragsCatScale * 100;
              rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = true;
              ragAttack = true;
              catSpeedWithRags = 0.2f;
              break;
            }
          }
        }
        // Only one paper at a time: while paperCat is shown, further papers are ignored. A paper
        // also slows sideways movement to 0.2 and sets paperAttack for the paper tutorial.
        if (!paperCat.renderer.enabled)
        {
          for (i = 0; i < papers.Length; i++)
          {
            if (papers[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, papers[i].collider2D.bounds))
            {
              paperCat.GetComponent<paperClick>().click = papers[i].collider2D.enabled = papers[i].renderer.enabled =
                papers[i].animation.enabled = false;
              paperCat.renderer.enabled = paperAttack = true;
              catSpeedWithPaper = 0.2f;
              sfx.audio.PlayOneShot(clip.paperCatch[UnityEngine.Random.Range(0, clip.paperCatch.Length)]);
              break;
            }
          }
        }
        // Roof parts start from the dust point under the cat, not from the roof, and alternate
        // direction by index.
        for (i = 0; i < roofs.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, roofs[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            crushed = fall = true;
            for (j = 0; j < roofParts.Length; j++)
            {
              k = ((j % 2) == 0) ? 1 : -1; // Direction. 1 or -1.
              roofParts[j].renderer.enabled = true;
              roofParts[j].transform.position = dustOld.transform.position;
              roofParts[j].rigidbody2D.angularVelocity = k * UnityEngine.Random.Range(130f, 350f);
              roofParts[j].rigidbody2D.velocity = new Vector2(k * UnityEngine.Random.Range(2f, 6f), UnityEngine.Random.Range(1f, 6f));
            }
            music.audio.Stop();
            sfx.audio.PlayOneShot(clip.roofCrush[UnityEngine.Random.Range(0, clip.roofCrush.Length)]);
            break;
          }
        }
        for (i = 0; i < loggias.Length; i++)
        {
          if (Intersection(catBasic.collider2D.bounds, loggias[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            crushed = fall = true;
            music.audio.Stop();
            break;
          }
        }
        // Only nests still rendered count. A nest hit scatters its "nestPart" children but does
        // not crash the cat.
        for (i = 0; i < nests.Length; i++)
        {
          if (nests[i].renderer.enabled && Intersection(catBasic.collider2D.bounds, nests[i].collider2D.bounds))
          {
            dustOld.transform.position = new Vector3(catBasic.transform.position.x, catBasic.renderer.bounds.min.y, 0);
            dustOld.particleEmitter.Emit();
            nests[i].renderer.enabled = false;
            // k counts only the nestPart children, so their directions alternate even when other
            // children sit between them.
            k = 0;
            for (j = 0; j < nests[i].transform.childCount; j++)
            {
              if (nests[i].transform.GetChild(j).name == "nestPart")
              {
                int direction = ((k % 2) == 0) ? 1 : -1; // Direction. 1 or -1.
                nests[i].transform.GetChild(j).renderer.enabled = true;
                nests[i].transform.GetChild(j).transform.position = nests[i].transform.position;
                nests[i].transform.GetChild(j).rigidbody2D.angularVelocity = direction * UnityEngine.Random.Range(130f, 350f);
                nests[i].transform.GetChild(j).rigidbody2D.velocity = new Vector2(direction * UnityEngine.Random.Range(1f, 4f), UnityEngine.Random.Range(1f, 4f));
                k++;
              }
            }
            break;
          }
        }
      }
      // This runs on the frame of the crash. A disposable parachute is used first. For example, 2
      // disposable and 5 permanent become 1 and 5, while 0 and 5 become 0 and 4. Column 1 of
      // levelAnalytics counts crashes for this level.
      if (crushed)
      {
        crushPos = catBasic.transform.position;
        crushPos.x = 0f;
        if (statistics.disposableParachutes > 0)
        {
          statistics.disposableParachutes--;
        }
        else
        {
          statistics.parachutesCount--;
        }
        statistics.levelAnalytics[statistics.currentLevel, 1]++;
      }
    }
    // Runs on every frame of a crash, electrocution or win: it hides the bonus visuals and
    // disables turning and pause. A zero scale also hides the pause button's children.
    if (finish || crushed || wire)
    {
      magnet.renderer.enabled = dragchute.renderer.enabled = false;
      buttonTurnLeft.collider.enabled = buttonPause.GetComponent<UIButton>().enabled = buttonPause.GetComponent<UISprite>().enabled =
      buttonPause.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled =
      buttonTurnLeft.GetComponent<UISprite>().enabled = false;
      buttonPause.transform.localScale = new Vector3(0f, 0f, 0f);
      if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
      {
        buttonBonus.collider.enabled = buttonBonus.GetComponent<UISprite>().enabled = bonusCount.enabled = bonusCountLabel.enabled = false;
        for (i = 0; i < buttonBonus.transform.childCount; i++)
        {
          if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
          {
            buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = false;
          }
        }
      }
      // Clears any elixir tint left on the shared material.
      catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 1f);
    }

// Process falling cat into the wire.
    if (wire)
    {
      // The electrocution plays for wireTime seconds; the cat then reappears and the crash branch
      // takes over on the next frame.
      wireTime -= Time.deltaTime;
      if (wireTime <= 0)
      {
        catBasic.renderer.enabled = true;
        catWire.renderer.enabled = false;
        catWire.GetComponent<Animator>().enabled = false;
        wire = false;
        music.audio.Stop();
      }
    }
    else if (crushed)
    {
      crushTime -= Time.deltaTime;
      // Runs once per crash: it switches to the looping "fall" animation and plays a crash sound
      // and a lose sound.
      if (fall) // Change cat animation on fall. Work 1 time, until cat is fall.
      {
        catBasicSA.state.SetAnimation(0, "fall", true);
        fall = false;
        sfx.audio.PlayOneShot(clip.catCrush[UnityEngine.Random.Range(0, clip.catCrush.Length)]);
        sfx.audio.PlayOneShot(clip.lose[UnityEngine.Random.Range(0, clip.lose.Length)]);
      }
      // For 1.4 seconds the cat falls 0.12·speedPercent and turns 10·speedPercent degrees per
      // frame; at speed 1.5 that is 0.18 units and 15 degrees.
      if (crushTime > 0)
      {
        pos = catBasic.renderer.transform.position;
        pos.y -= 0.12f * speedPercent;
        catBasic.renderer.transform.Rotate(0f, 0f, 10f * speedPercent);
        catBasic.renderer.transform.position = pos;

        // Puffs appear only after an electrocution. The interval starts at 0.125 seconds, and up
        // to 8 puffs follow the falling cat.
        if ((wireRotationIncrement > 0f) && (smokePoofCount > 0))
        {
          smokePoofTimeInterval -= Time.deltaTime;
          if (smokePoofTimeInterval <= 0)
          {
            smokePoofTimeInterval = smokePoofTime / smokePoofCount;
            smoke.renderer.transform.position = pos;
            smoke.particleEmitter.Emit();
            smoke.transform.GetChild(0).particleEmitter.Emit();
            smokePoofCount--;
          }
        }
        placeCat = true;
      }
      else
      {
        // After the drop, the menu delay and the camera move start counting down together, and any
        // carried rag or paper is hidden.
        tryAgainTime -= Time.deltaTime;
        cameraMoveTime -= Time.deltaTime;
        for (i = 0; i < catBasic.transform.childCount; i++)
        {
          if (catBasic.transform.GetChild(i).name == "ragCat")
          {
            catBasic.transform.GetChild(i).renderer.enabled = false;
          }
        }
        for (i = 0; i < catFinish.transform.childCount; i++)
        {
          if (catFinish.transform.GetChild(i).name == "paperCat")
          {
            catFinish.transform.GetChild(i).renderer.enabled = false;
            break;
          }
        }
        // Runs once: catGameOver and its children appear 15 units below the crash point at x = 0,
        // the flying cat is hidden and loses its collider, and its animation goes back to "fly"
        // for the next replay.
        if (placeCat)
        {
          for (i = 0; i < catGameOver.transform.childCount; i++)
          {
            catGameOver.transform.GetChild(i).gameObject.renderer.enabled = true;
          }
          catGameOver.renderer.enabled = oscillateCat = true;
          crushPos.y -= 15f;
          catGameOver.transform.position = crushPos;
          catBasic.renderer.enabled = catBasic.collider2D.enabled = magnet.renderer.enabled = placeCat = false;
          catBasicSA.state.SetAnimation(0, "fly", true);
        }
        // For 0.9 seconds the camera slides down 0.21 units per frame while trees and clouds move
        // up, bringing catGameOver into view.
        if (cameraMoveTime > 0)
        {
          cameraUI.transform.Translate(0f, -0.21f, 0f);
          allTrees.transform.Translate(0f, 0.03f * speedPercent, 0f);
          allClouds.transform.Translate(0f, 0.008f * speedPercent, 0f);
        }
        // The offset is −0.3·1.5^(−a)·sin(10a), with a growing by 0.018 per frame. The first frame
        // gives about −0.054. The bounce ends when the offset is below 0.00001; the envelope alone
        // gets there near a ≈ 25.4, about 1410 frames, and a near-zero sine can end it sooner.
        if (oscillateCat)
        {
          catGameOverOscillationArgument += oscillationSpeed;
          cutY = -Mathf.Pow(1.5f, -catGameOverOscillationArgument) * Mathf.Sin(10 * catGameOverOscillationArgument) * 0.3f;
          if (Mathf.Abs(cutY) < 0.00001f)
          {
            oscillateCat = false;
            catGameOverOscillationArgument = catGameOverOscillationFunc = 0;
          }
          else
          {
            catGameOver.transform.Translate(0f, -catGameOverOscillationFunc + cutY, 0f);
            catGameOverOscillationFunc = cutY;
          }
        }
        // The one-time part shows the lose menu and starts the parachute tween. The part after it
        // runs on every following frame, so the meters and layout follow changes in the parachute
        // count.
        if (tryAgainTime <= 0)
        {
          if (tryAgainMenuShow)
          {
            crystLabel.text = (crystalCatch ? 1 : 0) + "";
            starsCollectedLabel.text = starsCollected + "";
            youHaveLostLabel.enabled = buttonBuy.collider.enabled = buttonBuy.GetComponent<UISprite>().enabled = buttonTryAgainReplay.collider.enabled =
            buttonTryAgainReplay.GetComponent<UISprite>().enabled = buttonBack.collider.enabled = buttonBack.GetComponent<UISprite>().enabled =
            backgroundPause.renderer.enabled = parachute.GetComponent<UISprite>().enabled = true;
            parachute.GetComponent<TweenPosition>().PlayForward();
            sfx.audio.PlayOneShot(clip.catSad[UnityEngine.Random.Range(0, clip.catSad.Length)]);
            tryAgainMenuShow = false;
          }
          parachutemeter.enabled = parachutesPlus.collider.enabled = parachutesPlus.enabled = parachutesLabel.enabled = true;
          crystmeter.enabled = crystPlus.collider.enabled = crystPlus.enabled = crystLabel.enabled = true;
          // The try-again caption and the dust are shown only when the no-parachutes label is
          // hidden. When it shows, the timer moves under that label at the meters scale and the
          // parachute and lost labels are hidden.
          tryAgainLabel.enabled = dustOld.renderer.enabled = !youDontHaveParachutesLabel.enabled;
          if (youDontHaveParachutesLabel.enabled)
          {
            timerLabel.transform.parent = youDontHaveParachutesLabel.transform;
            timerLabel.transform.localScale = meters.transform.localScale;
            timerLabel.transform.localPosition = new Vector3(0f, -68f);
            parachute.GetComponent<UISprite>().enabled = false;
            youHaveLostLabel.enabled = false;
          }
          else
          {
            timerLabel.transform.parent = parachutemeter.transform;
            timerLabel.transform.localPosition = new Vector3(-15f, -32f);
            timerLabel.transform.localScale = new Vector3(1f, 1f);
          }
          // Once any parachute is available again, the no-parachutes state is dropped and the
          // timer goes back under the parachute meter.
          if (statistics.parachutesCount + statistics.disposableParachutes > 0)
          {
            youDontHaveParachutesLabel.enabled = false;
            timerLabel.transform.parent = parachutemeter.transform;
            timerLabel.transform.localPosition = new Vector3(-15f, -32f);
            timerLabel.transform.localScale = new Vector3(1f, 1f);
            tryAgainLabel.enabled = true;
          }
          refreshTimer();
        }
      }
    }
    // Normal play: the tutorials, scrolling, finish check, pickups and input all run only before a
    // win or crash.
    if (!finish && !crushed)
    {
      // The bucket tutorial runs until the first bucket tap is stored in statistics. It starts
      // when the cat comes within 5 units above a bucket, checking buckets highest first, and on
      // each such frame tapToTheBirdMode(true) is called again.
      if (statistics.tappedToBucket == 0)
      {
        for (i = 0; i < buckets.Length; i++)
        {
          if (catBasic.transform.position.y - 5f <= buckets[i].transform.GetChild(0).transform.position.y)
          {
            tapToTheBirdMode(true);
            pos = buckets[i].transform.GetChild(0).transform.position;
            pos.y += 3f;
            tapToTheBirdLabel.transform.position = pos;
            // These orders lift the bucket chain above the dim overlay, which drops to −9, so only
            // the bucket stands out.
            buckets[i].transform.GetChild(0).renderer.sortingOrder = -7;
            buckets[i].renderer.sortingOrder = -5;
            buckets[i].transform.parent.renderer.sortingOrder = -6;
            buckets[i].transform.parent.transform.parent.renderer.sortingOrder = -4;
            buckets[i].transform.parent.transform.parent.transform.parent.renderer.sortingOrder = -8;
            backgroundPause.renderer.sortingOrder = -9;
            buckets[i].transform.parent.transform.parent.collider2D.enabled = false;
            // A tap restores the saved orders of row i and the overlay, turns the grandparent
            // collider back on and ends the freeze.
            if (buckets[i].GetComponent<bucketClick>().click)
            {
              statistics.tappedToBucket = 1;
              buckets[i].transform.GetChild(0).renderer.sortingOrder = prevSortingOrders[i, 0];
              buckets[i].renderer.sortingOrder = prevSortingOrders[i, 1];
              buckets[i].transform.parent.renderer.sortingOrder = prevSortingOrders[i, 2];
              buckets[i].transform.parent.transform.parent.renderer.sortingOrder = prevSortingOrders[i, 3];
              buckets[i].transform.parent.transform.parent.transform.parent.renderer.sortingOrder = prevSortingOrders[i, 4];
              backgroundPause.renderer.sortingOrder = prevPauseSortingOrder;
              buckets[i].transform.parent.transform.parent.collider2D.enabled = true;
              tapToTheBirdMode(false);
            }
            break;
          }
        }
      }
      // The rag tutorial starts when the cat is within 5 units of a rag. The inner loops reuse the
      // field i, so the outer loop is left through the break after them and not by continuing.
      if (statistics.tappedToRags == 0)
      {
        for (i = 0; i < rags.Length; i++)
        {
          if (catBasic.transform.position.y - 5f <= rags[i].transform.position.y)
          {
            tapToRagsMode(true);
            pos = rags[i].transform.position;
            pos.y += 3.6f;
            tapToRagsLabel.transform.position = pos;
            // All rags are highlighted, not just the nearest one, so tapping any of them finishes
            // the tutorial.
            for (i = 0; i < rags.Length; i++)
            {
              rags[i].transform.parent.renderer.sortingOrder = -3;
              rags[i].GetComponent<ragsMove>().pins.renderer.sortingOrder = -2;
              rags[i].renderer.sortingOrder = -1;
            }
            for (i = 0; i < rags.Length; i++)
            {
              if (rags[i].GetComponent<ragsMove>().click)
              {
                statistics.tappedToRags = 1;
                for (i = 0; i < rags.Length; i++)
                {
                  rags[i].transform.parent.renderer.sortingOrder = prevRagsSortingOrders[i, 0];
                  rags[i].GetComponent<ragsMove>().pins.renderer.sortingOrder = prevRagsSortingOrders[i, 1];
                  rags[i].renderer.sortingOrder = prevRagsSortingOrders[i, 2];
                }
                backgroundPause.renderer.sortingOrder = prevPauseSortingOrder;
                tapToRagsMode(false);
                break;
              }
            }
            break;
          }
        }
      }
      // The plank tutorial uses a 4.5-unit trigger distance and puts its label 2.8 units above the
      // plank. It sets every plank to −9 as the highlight.
      if (statistics.tappedToPlank == 0)
      {
        for (i = 0; i < planks.Length; i++)
        {
          if (catBasic.transform.position.y - 4.5f <= planks[i].transform.position.y)
          {
            tapToThePlankMode(true);
            pos = planks[i].transform.position;
            pos.y += 2.8f;
            tapToThePlankLabel.transform.position = pos;
            for (i = 0; i < planks.Length; i++)
            {
              planks[i].renderer.sortingOrder = -9;
            }
            for (i = 0; i < planks.Length; i++)
            {
              if (planks[i].GetComponent<plankDestroy>().click)
              {
                statistics.tappedToPlank = 1;
                for (i = 0; i < planks.Length; i++)
                {
                  planks[i].renderer.sortingOrder = prevPlanksSortingOrders[i];
                }
                backgroundPause.renderer.sortingOrder = prevPauseSortingOrder;
                tapToThePlankMode(false);
                break;
              }
            }
            break;
          }
        }
      }
      // The paper tutorial starts on the frame a paper lands. The paper's skew effect is stopped
      // so the highlighted paper holds still until it is tapped.
      if (statistics.tappedToPaper == 0)
      {
        if (paperAttack)
        {
          tapToThePaperMode(true);
          pos = paperCat.transform.position;
          pos.y -= 3.8f;
          tapToThePaperLabel.transform.position = pos;
          paperCat.GetComponent<paperSkew>().enabled = false;
          paperCat.renderer.sortingOrder = -3;
          if (paperCat.GetComponent<paperClick>().click)
          {
            statistics.tappedToPaper = 1;
            tapToThePaperLabel.transform.GetChild(0).renderer.enabled = tapToThePaperLabel.renderer.enabled = paperAttack = false;
            paperCat.GetComponent<paperSkew>().enabled = true;
            paperCat.renderer.sortingOrder = prevPaperSortingOrder;
            backgroundPause.renderer.sortingOrder = prevPauseSortingOrder;
            tapToThePaperMode(false);
          }
        }
      }
      // Per-frame amounts, not scaled by Time.deltaTime. Camera and cat move by the same amount,
      // so the cat holds its screen position while trees and clouds drift up for parallax. With
      // speed 1.5 and the dragchute at 0.5, the cat moves 0.0675 units per frame.
      allClouds.transform.Translate(0f, 0.008f * speedPercent * dragchuteSpeedPercent, 0.0f);
      allTrees.transform.Translate(0f, 0.015f * speedPercent * dragchuteSpeedPercent, 0.0f);
      cameraUI.transform.Translate(0f, -0.09f * speedPercent * dragchuteSpeedPercent, 0.0f);
      catBasic.transform.Translate(0f, -0.09f * speedPercent * dragchuteSpeedPercent, 0.0f);
      // Crossing the finish line disables controls, marks the level finished, adds a win for the
      // bonus draw and counts a finish in column 0 of levelAnalytics. The first result star is
      // queued.
      if (Intersection(catBasic.collider2D.bounds, finishLine.collider2D.bounds))
      {
        playOnce = finish = true;
        buttonTurnRight.collider.enabled = buttonPause.GetComponent<UISprite>().enabled = buttonPause.collider.enabled =
        buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled =
        buttonTurnLeft.GetComponent<UISprite>().enabled = false;
        statistics.finish[statistics.currentLevel] = 1;
        starEarnPlay[0] = true;
        statistics.wins++;
        statistics.levelAnalytics[statistics.currentLevel, 0]++;
      }
      // Birds are collected by their box, and a disabled collider keeps each bird from counting
      // twice. Blue birds ("birdBlue") use the blue feather effect.
      for (i = 0; i < birds.Length; i++)
      {
        if (birds[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, birds[i].collider2D.bounds))
        {
          birdsCollected++;
          birds[i].renderer.enabled = birds[i].collider2D.enabled = false;
          smallClouds.transform.localPosition = birds[i].transform.position;
          smallClouds.particleEmitter.Emit();
          if (birds[i].name == "birdBlue")
          {
            feathersBlue.transform.localPosition = birds[i].transform.position;
            feathersBlue.particleEmitter.Emit();
          }
          else
          {
            feathers.transform.localPosition = birds[i].transform.position;
            feathers.particleEmitter.Emit();
          }
          birdsCollectedLabel.text = birdsCollected.ToString();
          sfx.audio.PlayOneShot(clip.birdCollect[UnityEngine.Random.Range(0, clip.birdCollect.Length)]);
          sfx.audio.PlayOneShot(clip.birdCatch[UnityEngine.Random.Range(0, clip.birdCatch.Length)]);
        }
      }
      // The effect is chosen by the name of bonuses[bonusIndex], and its duration is reset to full
      // from bonusSeconds. A parachute bonus instead adds a disposable parachute and updates the
      // label.
      for (i = 0; i < bonuses.Length; i++)
      {
        if (bonuses[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, bonuses[i].collider2D.bounds))
        {
          starSplashShuriken.transform.position = bonuses[bonusIndex].transform.position;
          starSplashShuriken.particleSystem.Emit(12);
          bonuses[bonusIndex].collider2D.enabled = false;
          bonuses[bonusIndex].renderer.enabled = false;
          bonuses[bonusIndex].GetComponent<bonusMove>().enabled = false;
          bonuses[bonusIndex].GetComponent<bonusShurikenEmit>().enabled = false;
          if (bonuses[bonusIndex].name == "elixirBonus")
          {
            bonusActive[0] = true;
            elixirTime = statistics.bonusSeconds[0, statistics.bonusUpgrade[0]];
          }
          else if (bonuses[bonusIndex].name == "magnetBonus")
          {
            bonusActive[1] = true;
            magnetTime = statistics.bonusSeconds[1, statistics.bonusUpgrade[1]];
          }
          else if (bonuses[bonusIndex].name == "dragchuteBonus")
          {
            bonusActive[2] = true;
            dragchuteTime = statistics.bonusSeconds[2, statistics.bonusUpgrade[2]];
          }
          else if (bonuses[bonusIndex].name == "parachuteBonus")
          {
            statistics.disposableParachutes++;
            parachutesLabel.text = (statistics.parachutesCount + statistics.disposableParachutes) + "";
          }
          sfx.audio.PlayOneShot(clip.crystalCatch[UnityEngine.Random.Range(0, clip.crystalCatch.Length)]);
        }
      }
      // Catching the crystal only sets crystalCatch. The level's crystal entry is cleared later,
      // in saveStatistics.
      for (i = 0; i < crystals.Length; i++)
      {
        if (crystals[i].collider2D.enabled && Intersection(catBasic.collider2D.bounds, crystals[i].collider2D.bounds))
        {
          starSplashShuriken.transform.position = crystals[i].transform.position;
          starSplashShuriken.particleSystem.Emit(12);
          crystals[i].collider2D.enabled = false;
          crystals[i].renderer.enabled = false;
          crystals[i].animation.enabled = false;
          crystals[i].GetComponent<bonusShurikenEmit>().enabled = false;
          crystalCatch = true;
          sfx.audio.PlayOneShot(clip.crystalCatch[UnityEngine.Random.Range(0, clip.crystalCatch.Length)]);
        }
      }
      // The arrow keys mirror the on-screen turn buttons and record the same press order in
      // turning.
      if (Input.GetKeyDown(KeyCode.LeftArrow)) // Turning game control.
      {
        buttonTurnLeft.GetComponent<TweenScale>().PlayForward();
        turnLeftPressed = changeCatBasicAnimation = true;
        turning = 0;
      }
      if (Input.GetKeyUp(KeyCode.LeftArrow))
      {
        buttonTurnLeft.GetComponent<TweenScale>().PlayReverse();
        changeCatBasicAnimation = true;
        turnLeftPressed = false;
        turning = 1;
      }
      if (Input.GetKeyDown(KeyCode.RightArrow))
      {
        buttonTurnRight.GetComponent<TweenScale>().PlayForward();
        turnRightPressed = changeCatBasicAnimation = true;
        turning = 1;
      }
      if (Input.GetKeyUp(KeyCode.RightArrow))
      {
        buttonTurnRight.GetComponent<TweenScale>().PlayReverse();
        changeCatBasicAnimation = true;
        turnRightPressed = false;
        turning = 0;
      }
      // Down triggers the same bonusClick.OnClick as tapping the bonus button, plus its press
      // tween.
      if (Input.GetKeyDown(KeyCode.DownArrow))
      {
        buttonBonus.GetComponent<bonusClick>().OnClick();
        buttonBonus.GetComponent<TweenScale>().PlayForward();
      }
      if (Input.GetKeyUp(KeyCode.DownArrow))
      {
        buttonBonus.GetComponent<TweenScale>().PlayReverse();
      }
      // Turning is ignored during tutorials. Pause already stops it, because Time.timeScale 0
      // freezes the button tweens and the cat does not scroll.
      if (!tapToBird && !tapToRag && !tapToThePaper && !tapToThePlank)
      {
        if (turnLeftPressed || turnRightPressed)
        {
          flip = catBasic.renderer.transform.localScale;
          // A left turn forces a positive x scale and a right turn a negative one, so the sprite
          // faces the way it moves. With both keys held, turning picks the most recent press.
          if (turnLeftPressed && !turnRightPressed) // Turn.
          {
            turn.x = -0.12f;
            if (flip.x < 0f) flip.x *= -1f;
          }
          else if (!turnLeftPressed && turnRightPressed)
          {
            turn.x = 0.12f;
            if (flip.x > 0f) flip.x *= -1f;
          }
          else if (turnLeftPressed && turnRightPressed)
          {
            // Turn by last turning action.
            if (turning == 0)
            {
              turn.x = -0.12f;
              if (flip.x < 0f) flip.x *= -1f;
            }
            else
            {
              turn.x = 0.12f;
              if (flip.x > 0f) flip.x *= -1f;
            }
          }
          catBasic.renderer.transform.localScale = flip;
          // The step is 0.12 per frame times the rag and paper factors: 0.12 with neither, 0.024
          // with one, 0.0048 with both.
          catBasic.renderer.transform.Translate(turn * catSpeedWithRags * catSpeedWithPaper);
          pos = catBasic.transform.position;
          // Keeps the cat between x = −3.15 and 3.15, the same range where flying bonuses are
          // placed.
          if (pos.x < -3.15f)
          {
            pos.x = -3.15f;
          }
          if (pos.x > 3.15f)
          {
            pos.x = 3.15f;
          }
          catBasic.transform.position = pos;
          // SetAnimation is skipped when the state's string already reads "turn"; the request flag
          // is cleared either way.
          if (changeCatBasicAnimation)
          {
            if (catBasicSA.state.ToString() != "turn")
            {
              catBasicSA.state.SetAnimation(0, "turn", true);
            }
            changeCatBasicAnimation = false;
          }
        }
        // With no key held, the cat goes back to "fly" facing right (positive scale).
        if (!turnLeftPressed && !turnRightPressed)
        {
          if (changeCatBasicAnimation)
          {
            if (catBasicSA.state.ToString() != "fly")
            {
              flip = catBasic.renderer.transform.localScale;
              if (flip.x < 0f)
              {
                flip.x *= -1f;
              }
              catBasic.renderer.transform.localScale = flip;
              catBasicSA.state.SetAnimation(0, "fly", true);
            }
            changeCatBasicAnimation = false;
          }
        }
      }
    }

    // Ropes start bouncing only while the crash drop has not ended, which includes normal play.
    if (crushTime > 0)
    {
      for (i = 0; i < ropes.Length; i++)
      {
        if (Intersection(catBasic.collider2D.bounds, ropes[i].collider2D.bounds))
        {
          oscillate[i] = true;
          break;
        }
      }
    }
    // The rope bounce uses the same damped curve as catGameOver. It does not run during pause, and
    // oscillationSpeed is 0 during tutorials, so ropes freeze there too.
    if (!pause)
    {
      for (i = 0; i < oscillationFunc.Length; i++)
      {
        if (oscillate[i])
        {
          oscillationArgument[i] += oscillationSpeed;
          cutY = -Mathf.Pow(1.5f, -oscillationArgument[i]) * Mathf.Sin(10 * oscillationArgument[i]) * 0.3f;
          if (Mathf.Abs(cutY) < 0.00001f)
          {
            oscillate[i] = false;
            oscillationArgument[i] = oscillationFunc[i] = 0;
          }
          else
          {
            ropes[i].transform.Translate(0f, -oscillationFunc[i] + cutY, 0f);
            oscillationFunc[i] = cutY;
          }
        }
      }
    }
    if (finish)
    {
      // Each frame of the win removes any rag or paper still on the cat. Finding one causes a
      // single dust puff at the cat's center.
      increaseWins = false;
      // If game over animation or paperCat exists.
      for (i = 0; i < catBasic.transform.childCount; i++)
      {
        if (catBasic.transform.GetChild(i).name == "ragCat")
        {
          if (catBasic.transform.GetChild(i).renderer.enabled)
          {
            catBasic.transform.GetChild(i).renderer.enabled = false;
            increaseWins = true;
          }
          break;
        }
      }
      if (paperCat.renderer.enabled)
      {
        paperCat.renderer.enabled = false;
        increaseWins = true;
      }
      if (increaseWins)
      {
        dustOld.transform.position = catBasic.collider2D.bounds.center;
        dustOld.particleEmitter.Emit();
      }

      // The finish cat sinks 0.02·speedPercent per frame during the 2-second delay and afterwards.
      catFinish.renderer.transform.Translate(0f, -0.02f * speedPercent, 0f);
      finishTime -= Time.deltaTime;
      // After the delay, the first frame builds the win screen; every later frame refreshes the
      // timer and steps the result-star chain.
      if (finishTime <= 0)
      {
        if (showYouWin)
        {
          parachutemeter.enabled = starsLabel.enabled = birdsLabel.enabled = totalScoreLabel.enabled = starsScoreLabel.enabled =
          birdsScoreLabel.enabled = starRight.GetComponent<UISprite>().enabled = starMiddle.GetComponent<UISprite>().enabled =
          starLeft.GetComponent<UISprite>().enabled = youWinLabel.enabled = gameOverForm.GetComponent<UISprite>().enabled =
          totalScoreCaptionLabel.enabled = backgroundPause.renderer.enabled = buttonReplay.collider.enabled =
          buttonReplay.GetComponent<UISprite>().enabled = buttonForward.collider.enabled =
          buttonForward.GetComponent<UISprite>().enabled = buttonBuy.collider.enabled = buttonBuy.GetComponent<UISprite>().enabled =
          buttonBack.collider.enabled = buttonBack.GetComponent<UISprite>().enabled = crystPlus.collider.enabled = crystPlus.enabled =
          parachutesPlus.collider.enabled = parachutesPlus.enabled = timerLabel.enabled = crystLabel.enabled = crystmeter.enabled =
          parachutesLabel.enabled = true;
          showYouWin = buttonPause.GetComponent<UIButton>().enabled = buttonPause.GetComponent<UISprite>().enabled =
          buttonPause.collider.enabled = false;
          buttonPause.transform.localScale = new Vector3(0f, 0f, 0f);

          // Scores are 100 per bird and 10 per star point. For example, 7 birds and 40 star points
          // give 700 + 400 = 1100.
          buttonReplay.transform.localPosition = new Vector3(-5f, -16.5f, 0f);
          birdsScoreLabel.text = (birdsCollected * 100) + "";
          starsScoreLabel.text = (starsCollected * 10) + "";
          birdsLabel.text = "Birds: " + birdsCollected + "/" + birds.Length;
          starsLabel.text = "Stars: " + starsCollected;
          totalScoreLabel.text = ((starsCollected * 10) + (birdsCollected * 100)) + "";
          crystLabel.text = (crystalCatch ? 1 : 0) + "";
        }
        refreshTimer();
        // The stars play in turn: each star's tween must finish, shown by its TweenPosition no
        // longer being enabled, before its splash emits and the next star may start.
        if (starEarnPlay[0])
        {
          starLeft.transform.GetChild(0).GetComponent<UISprite>().enabled = starLeft.transform.GetChild(0).GetComponent<TweenScale>().enabled =
          starLeft.transform.GetChild(0).GetComponent<TweenPosition>().enabled = true;
          starLeft.transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
          starLeft.transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
          starEarnPlay[0] = false;
          starSplashPlay[0] = true;
          // The middle star needs 66% of all birds and stars, with each big star counted as 1
          // instead of 50, or a bird count equal to the stored bird total. For example, 8 of 10
          // birds plus 25 small stars and the single big star of 30 stars: (8+75−49)/40 = 0.85.
          if (((float)(birdsCollected + starsCollected - bigStarsCount * 49) / (float)(birds.Length + stars.Length) >= 0.66f) || (birdsCollected == statistics.data[statistics.currentLevel * 5 + 2]))
          {
            starEarnPlay[1] = true;
          }
        }
        if (!starLeft.transform.GetChild(0).GetComponent<TweenPosition>().enabled && starSplashPlay[0])
        {
          starSplash.transform.localPosition = starLeft.transform.position;
          starSplash.particleEmitter.Emit(40);
          starSplashPlay[0] = false;
          if (!store.GetComponent<UISprite>().enabled)
          {
            sfx.audio.PlayOneShot(clip.starEarn[UnityEngine.Random.Range(0, clip.starEarn.Length)]);
          }
        }
        if (!starLeft.transform.GetChild(0).GetComponent<TweenPosition>().enabled && starEarnPlay[1])
        {
          starMiddle.transform.GetChild(0).GetComponent<UISprite>().enabled = starMiddle.transform.GetChild(0).GetComponent<TweenScale>().enabled =
          starMiddle.transform.GetChild(0).GetComponent<TweenPosition>().enabled = true;
          starMiddle.transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
          starMiddle.transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
          starEarnPlay[1] = false;
          starSplashPlay[1] = true;
          // The right star needs the same ratio to reach 1, meaning every bird and star was
          // collected.
          if (((float)(birdsCollected + starsCollected - bigStarsCount * 49) / (float)(birds.Length + stars.Length) >= 0.999999f))
          {
            starEarnPlay[2] = true;
          }
        }
        if (!starMiddle.transform.GetChild(0).GetComponent<TweenPosition>().enabled && starSplashPlay[1])
        {
          starSplash.transform.localPosition = starMiddle.transform.position;
          starSplash.particleEmitter.Emit(40);
          starSplashPlay[1] = false;
          if (!store.GetComponent<UISprite>().enabled)
          {
            sfx.audio.PlayOneShot(clip.starEarn[UnityEngine.Random.Range(0, clip.starEarn.Length)]);
          }
        }
        if (!starMiddle.transform.GetChild(0).GetComponent<TweenPosition>().enabled && starEarnPlay[2])
        {
          starRight.transform.GetChild(0).GetComponent<UISprite>().enabled = starRight.transform.GetChild(0).GetComponent<TweenScale>().enabled =
          starRight.transform.GetChild(0).GetComponent<TweenPosition>().enabled = true;
          starRight.transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
          starRight.transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
          starEarnPlay[2] = false;
          starSplashPlay[2] = true;
        }
        if (!starRight.transform.GetChild(0).GetComponent<TweenPosition>().enabled && starSplashPlay[2])
        {
          starSplash.transform.localPosition = starRight.transform.position;
          starSplash.particleEmitter.Emit(40);
          starSplashPlay[2] = false;
          if (!store.GetComponent<UISprite>().enabled)
          {
            sfx.audio.PlayOneShot(clip.starEarn[UnityEngine.Random.Range(0, clip.starEarn.Length)]);
          }
        }
      }
    }
    // The flying bonus starts moving only within 13.1 units of the cat's height, and papers start
    // within 16, so they do not run off before the player reaches them.
    if (!crushed && !pause && !tapToBird && !tapToRag && !tapToThePaper && !tapToThePlank)
    {
      if (bonusIndex > -1)
      {
        if (bonuses[bonusIndex].collider2D.enabled)
        {
          if (Mathf.Abs(catBasic.transform.position.y - bonuses[bonusIndex].transform.position.y) <= 13.1f)
          {
            bonuses[bonusIndex].GetComponent<bonusMove>().enabled = true;
          }
        }
      }
      for (i = 0; i < papers.Length; i++)
      {
        if (Mathf.Abs(catBasic.transform.position.y - papers[i].transform.position.y) <= 16f)
        {
          papers[i].renderer.GetComponent<paperMove>().enabled = true;
          papers[i].animation.Play();
        }
      }
    }
  }

  /// <summary>
  /// Like the left arrow key, this marks left as the latest press, so left wins while both are
  /// held.
  /// </summary>
  public void buttonTurnLeftMouseDown() // Calling from UI event trigger in Editor for turn left button.
  {
    turnLeftPressed = changeCatBasicAnimation = true;
    turning = 0;
  }

  /// <summary>
  /// Releasing left sets turning to right, so a still-held right button takes over at once.
  /// </summary>
  public void buttonTurnLeftMouseUp()
  {
    turnLeftPressed = false;
    changeCatBasicAnimation = true;
    turning = 1;
  }

  public void buttonTurnRightMouseDown() // Calling from UI event trigger in Editor for turn right button.
  {
    turnRightPressed = changeCatBasicAnimation = true;
    turning = 1;
  }

  public void buttonTurnRightMouseUp()
  {
    turnRightPressed = false;
    changeCatBasicAnimation = true;
    turning = 0;
  }

  //Change mode on tap bird scene.
  public void tapToTheBirdMode(bool enable = false) // Off/on sound and animations in tap to the bird scene.
  {
    int i; // A loop of its own: the callers go on using the field i.
    // speedPercent is saved only when it is above 0. The bucket tutorial calls this with true on
    // every frame, and without the check the second call would store 0 and the cat would never
    // move again.
    if (!enable)
    {
      speedPercent = prevSpeedPercent;
    }
    else
    {
      if (speedPercent > 0)
      {
        prevSpeedPercent = speedPercent;
      }
      speedPercent = 0f;
    }
    // The same value both freezes the controls and particle emitters when entering and turns them
    // back on when leaving.
    buttonTurnLeft.collider.enabled = starSplash.particleEmitter.enabled = dustOld.particleEmitter.enabled =
    smallClouds.particleEmitter.enabled = feathersBlue.particleEmitter.enabled = feathers.particleEmitter.enabled = buttonPause.collider.enabled =
    buttonPause.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled = !enable;
    // The flag tapToBird itself is set here, which is what stops scrolling in Update.
    arrow.renderer.enabled = arrow.animation.enabled = 
    tapToTheBirdLabel.renderer.enabled = backgroundPause.renderer.enabled = tapToBird = enable;
    // The arrow animation is restarted only when it is not already playing, so the per-frame calls
    // do not reset it.
    if (!arrow.animation.isPlaying)
    {
      arrow.animation.Rewind();
      arrow.animation.Play();
    }
    if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
    {
      buttonBonus.GetComponent<UISprite>().enabled = buttonBonus.collider.enabled = bonusCount.enabled = bonusCountLabel.enabled = !enable;
      for (i = 0; i < buttonBonus.transform.childCount; i++)
      {
        if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
        {
          buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = !enable;
        }
      }
    }
    // One scale value, 0 or 1, is applied to the cat, flashes, stars, birds and conditioners so
    // they all freeze and resume together.
    float sc = catBasic.GetComponent<SkeletonAnimation>().timeScale = ((enable) ? 0f : 1f);
    for (i = 0; i < flashes.Length; i++)
    {
      flashes[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < stars.Length; i++)
    {
      stars[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < birds.Length; i++)
    {
      birds[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < conditioners.Length; i++)
    {
      conditioners[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < rags.Length; i++)
    {
      rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = !enable;
    }
    for (i = 0; i < bonuses.Length; i++)
    {
      bonuses[i].GetComponent<bonusMove>().enabled = bonuses[i].GetComponent<bonusShurikenEmit>().enabled = !enable;
    }
  }

// Change mode on tap to rags scene.
  public void tapToRagsMode(bool enable = false) // Off/on sound and animations in tap to the rags scene.
  {
    int i; // A loop of its own: the callers go on using the field i.
    // Same freeze and resume as tapToTheBirdMode; the label's first child takes the arrow's role.
    if (!enable)
    {
      speedPercent = prevSpeedPercent;
    }
    else
    {
      if (speedPercent > 0)
      {
        prevSpeedPercent = speedPercent;
      }
      speedPercent = 0f;
    }
    buttonTurnLeft.collider.enabled = starSplash.particleEmitter.enabled = dustOld.particleEmitter.enabled =
    smallClouds.particleEmitter.enabled = feathersBlue.particleEmitter.enabled = feathers.particleEmitter.enabled = buttonPause.collider.enabled =
    buttonPause.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled = !enable;
    tapToRagsLabel.transform.GetChild(0).renderer.enabled = tapToRagsLabel.transform.GetChild(0).animation.enabled =
    tapToRagsLabel.renderer.enabled = backgroundPause.renderer.enabled = tapToRag = enable;
    if (!tapToRagsLabel.transform.GetChild(0).animation.isPlaying)
    {
      tapToRagsLabel.transform.GetChild(0).animation.Rewind();
      tapToRagsLabel.transform.GetChild(0).animation.Play();
    }
    if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
    {
      buttonBonus.GetComponent<UISprite>().enabled = buttonBonus.collider.enabled = bonusCount.enabled = bonusCountLabel.enabled = !enable;
      for (i = 0; i < buttonBonus.transform.childCount; i++)
      {
        if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
        {
          buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = !enable;
        }
      }
    }
    float sc = catBasic.GetComponent<SkeletonAnimation>().timeScale = ((enable) ? 0f : 1f);
    for (i = 0; i < flashes.Length; i++)
    {
      flashes[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < stars.Length; i++)
    {
      stars[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < birds.Length; i++)
    {
      birds[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < conditioners.Length; i++)
    {
      conditioners[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < rags.Length; i++)
    {
      rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = !enable;
    }
    for (i = 0; i < bonuses.Length; i++)
    {
      bonuses[i].GetComponent<bonusMove>().enabled = bonuses[i].GetComponent<bonusShurikenEmit>().enabled = !enable;
    }
  }

// Change mode on tap to the plank scene.
  public void tapToThePlankMode(bool enable = false) // Off/on sound and animations in tap to the plank scene.
  {
    int i; // A loop of its own: the callers go on using the field i.
    // Same freeze and resume as tapToTheBirdMode, for the plank label.
    if (!enable)
    {
      speedPercent = prevSpeedPercent;
    }
    else
    {
      if (speedPercent > 0)
      {
        prevSpeedPercent = speedPercent;
      }
      speedPercent = 0f;
    }
    buttonTurnLeft.collider.enabled = starSplash.particleEmitter.enabled = dustOld.particleEmitter.enabled =
    smallClouds.particleEmitter.enabled = feathersBlue.particleEmitter.enabled = feathers.particleEmitter.enabled = buttonPause.collider.enabled =
    buttonPause.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled = !enable;
    tapToThePlankLabel.transform.GetChild(0).renderer.enabled = tapToThePlankLabel.transform.GetChild(0).animation.enabled =
    tapToThePlankLabel.renderer.enabled = backgroundPause.renderer.enabled = tapToThePlank = enable;
    if (!tapToThePlankLabel.transform.GetChild(0).animation.isPlaying)
    {
      tapToThePlankLabel.transform.GetChild(0).animation.Rewind();
      tapToThePlankLabel.transform.GetChild(0).animation.Play();
    }
    if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
    {
      buttonBonus.GetComponent<UISprite>().enabled = buttonBonus.collider.enabled = bonusCount.enabled = bonusCountLabel.enabled = !enable;
      for (i = 0; i < buttonBonus.transform.childCount; i++)
      {
        if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
        {
          buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = !enable;
        }
      }
    }
    float sc = catBasic.GetComponent<SkeletonAnimation>().timeScale = ((enable) ? 0f : 1f);
    for (i = 0; i < flashes.Length; i++)
    {
      flashes[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < stars.Length; i++)
    {
      stars[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < birds.Length; i++)
    {
      birds[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < conditioners.Length; i++)
    {
      conditioners[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < rags.Length; i++)
    {
      rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = !enable;
    }
    for (i = 0; i < bonuses.Length; i++)
    {
      bonuses[i].GetComponent<bonusMove>().enabled = bonuses[i].GetComponent<bonusShurikenEmit>().enabled = !enable;
    }
  }

// Change mode on tap to paper scene.
  public void tapToThePaperMode(bool enable = false) // Off/on sound and animations in tap to the paper scene.
  {
    // Same freeze as the other tutorials, but it also disables the UIEventTrigger on the pause and
    // turn buttons and stops the papers' animation and paperMove. This method loops on the field
    // i, not a local one.
    if (!enable)
    {
      speedPercent = prevSpeedPercent;
    }
    else
    {
      if (speedPercent > 0)
      {
        prevSpeedPercent = speedPercent;
      }
      speedPercent = 0f;
    }
    buttonTurnLeft.collider.enabled = starSplash.particleEmitter.enabled = dustOld.particleEmitter.enabled =
    smallClouds.particleEmitter.enabled = feathersBlue.particleEmitter.enabled = feathers.particleEmitter.enabled =
    buttonPause.GetComponent<UIEventTrigger>().enabled = buttonTurnRight.GetComponent<UIEventTrigger>().enabled =
    buttonTurnLeft.GetComponent<UIEventTrigger>().enabled = buttonPause.collider.enabled =
    buttonPause.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled = !enable;
    tapToThePaperLabel.transform.GetChild(0).renderer.enabled = tapToThePaperLabel.transform.GetChild(0).animation.enabled =
    tapToThePaperLabel.renderer.enabled = backgroundPause.renderer.enabled = tapToThePaper = enable;
    if (!tapToThePaperLabel.transform.GetChild(0).animation.isPlaying)
    {
      tapToThePaperLabel.transform.GetChild(0).animation.Rewind();
      tapToThePaperLabel.transform.GetChild(0).animation.Play();
    }
    if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
    {
      buttonBonus.GetComponent<UISprite>().enabled = buttonBonus.collider.enabled = bonusCount.enabled = bonusCountLabel.enabled = !enable;
      for (i = 0; i < buttonBonus.transform.childCount; i++)
      {
        if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
        {
          buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = !enable;
        }
      }
    }
    float sc = catBasic.GetComponent<SkeletonAnimation>().timeScale = ((enable) ? 0f : 1f);
    for (i = 0; i < flashes.Length; i++)
    {
      flashes[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < stars.Length; i++)
    {
      stars[i].GetComponent<Animator>().speed = sc;
    }
    for (i = 0; i < birds.Length; i++)
    {
      birds[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < conditioners.Length; i++)
    {
      conditioners[i].GetComponent<SkeletonAnimation>().timeScale = sc;
    }
    for (i = 0; i < rags.Length; i++)
    {
      rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = !enable;
    }
    for (i = 0; i < papers.Length; i++)
    {
      papers[i].animation.enabled = papers[i].renderer.GetComponent<paperMove>().enabled = !enable;
    }
    for (i = 0; i < bonuses.Length; i++)
    {
      bonuses[i].GetComponent<bonusMove>().enabled = bonuses[i].GetComponent<bonusShurikenEmit>().enabled = !enable;
    }
  }

  public void buttonPauseClick()
  {
    // Pause cannot be toggled during a tutorial, because the tutorial already holds the freeze and
    // its own restore values.
    if (!tapToBird && !tapToRag && !tapToThePaper && !tapToThePlank)
    {
      pause = !pause;
      if (pause)
      {
        currentMenu = 0;
        // Unlike the tutorial methods, this saves speedPercent without checking for 0; the guard
        // above keeps that from happening during a tutorial.
        prevSpeedPercent = speedPercent;
        speedPercent = 0f;
        music.audio.Pause();
        buttonPause.GetComponent<UISprite>().spriteName = "ButtonResume";
        buttonPause.GetComponent<UIButton>().normalSprite = "ButtonResume";
        buttonBonus.collider.enabled = buttonBonus.GetComponent<UISprite>().enabled = buttonTurnRight.collider.enabled =
        buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled =
        paperCat.GetComponent<paperSkew>().enabled = bonusCountLabel.enabled = bonusCount.enabled = false;
        pauseLabel.enabled = backgroundPause.renderer.enabled = buttonHomeP.collider.enabled = buttonHomeP.GetComponent<UISprite>().enabled =
        buttonReplayP.collider.enabled = buttonReplayP.GetComponent<UISprite>().enabled = true;
        // The cat, flashes, stars, birds and conditioners stop animating, the rags stop skewing,
        // and the papers and bonuses stop moving.
        float sc = catBasic.GetComponent<SkeletonAnimation>().timeScale = 0f;
        starSplash.particleEmitter.enabled = dustOld.particleEmitter.enabled = smallClouds.particleEmitter.enabled = feathersBlue.particleEmitter.enabled =
        feathers.particleEmitter.enabled = false;
        for (i = 0; i < flashes.Length; i++)
        {
          flashes[i].GetComponent<Animator>().speed = sc;
        }
        for (i = 0; i < stars.Length; i++)
        {
          stars[i].GetComponent<Animator>().speed = sc;
        }
        for (i = 0; i < birds.Length; i++)
        {
          birds[i].GetComponent<SkeletonAnimation>().timeScale = sc;
        }
        for (i = 0; i < conditioners.Length; i++)
        {
          conditioners[i].GetComponent<SkeletonAnimation>().timeScale = sc;
        }
        for (i = 0; i < rags.Length; i++)
        {
          rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = false;
        }
        for (i = 0; i < papers.Length; i++)
        {
          papers[i].animation["paper"].speed = 0;
          papers[i].renderer.GetComponent<paperMove>().enabled = false;
        }
        for (i = 0; i < bonuses.Length; i++)
        {
          bonuses[i].GetComponent<bonusMove>().enabled = bonuses[i].GetComponent<bonusShurikenEmit>().enabled = false;
        }
        for (i = 0; i < buttonBonus.transform.childCount; i++)
        {
          if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
          {
            buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = false;
          }
        }
        // Time.timeScale 0 makes Time.deltaTime 0, which freezes every countdown, and FixedUpdate
        // stops running; Update keeps running, so the menu stays responsive.
        Time.timeScale = sc;
        sfx.audio.PlayOneShot(clip.click[UnityEngine.Random.Range(0, clip.click.Length)]);
      }
      else
      {
        // Restores speed, music, controls and animations in the opposite order to pausing.
        speedPercent = prevSpeedPercent;
        music.audio.Play();
        buttonPause.GetComponent<UISprite>().spriteName = "ButtonPause";
        buttonPause.GetComponent<UIButton>().normalSprite = "ButtonPause";
        paperCat.GetComponent<paperSkew>().enabled = true;
        buttonTurnRight.collider.enabled = buttonTurnRight.GetComponent<UISprite>().enabled = buttonBonus.collider.enabled =
        buttonBonus.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled = true;
        pauseLabel.enabled = backgroundPause.renderer.enabled = buttonHomeP.collider.enabled = buttonHomeP.GetComponent<UISprite>().enabled =
        buttonReplayP.collider.enabled = buttonReplayP.GetComponent<UISprite>().enabled = false;
        float sc = catBasic.GetComponent<SkeletonAnimation>().timeScale = 1f;
        starSplash.particleEmitter.enabled = dustOld.particleEmitter.enabled = smallClouds.particleEmitter.enabled = feathersBlue.particleEmitter.enabled =
        feathers.particleEmitter.enabled = true;
        for (i = 0; i < flashes.Length; i++)
        {
          flashes[i].GetComponent<Animator>().speed = sc;
        }
        for (i = 0; i < stars.Length; i++)
        {
          stars[i].GetComponent<Animator>().speed = sc;
        }
        for (i = 0; i < birds.Length; i++)
        {
          birds[i].GetComponent<SkeletonAnimation>().timeScale = sc;
        }
        for (i = 0; i < conditioners.Length; i++)
        {
          conditioners[i].GetComponent<SkeletonAnimation>().timeScale = sc;
        }
        for (i = 0; i < rags.Length; i++)
        {
          rags[i].GetComponent<ragsMove>().rag.GetComponent<ragsSkew>().enabled = true;
        }
        for (i = 0; i < papers.Length; i++)
        {
          papers[i].animation["paper"].speed = 1;
          papers[i].renderer.GetComponent<paperMove>().enabled = true;
        }
        for (i = 0; i < bonuses.Length; i++)
        {
          bonuses[i].GetComponent<bonusMove>().enabled = bonuses[i].GetComponent<bonusShurikenEmit>().enabled = true;
        }
        // The bonus button is first hidden in full, then shown again only if a selected bonus is
        // still owned, because its count may have changed during play.
        buttonBonus.collider.enabled = bonusCountLabel.enabled = bonusCount.enabled = false;
        buttonBonus.GetComponent<UISprite>().enabled = false;
        for (i = 0; i < buttonBonus.transform.childCount; i++)
        {
          buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = false;
        }
        if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
        {
          buttonBonus.collider.enabled = bonusCount.enabled = bonusCountLabel.enabled = buttonBonus.GetComponent<UISprite>().enabled = true;
          for (i = 0; i < buttonBonus.transform.childCount; i++)
          {
            if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
            {
              buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = true;
            }
          }
          bonusCountLabel.text = statistics.bonusCount[statistics.bonusSelected] + "";
        }
        Time.timeScale = sc;
        sfx.audio.PlayOneShot(clip.click[UnityEngine.Random.Range(0, clip.click.Length)]);
      }
    }
  }

  void saveStatistics()
  {
    // A caught crystal clears this level's crystal entry, so Start and replay hide it from then
    // on, and adds to the crystal total.
    if (crystalCatch)
    {
      statistics.disposableCrystals[statistics.currentLevel] = 0;
      statistics.crystalsCount++;
    }
    string strToCut = string.Empty;
    // Characters from index 5 onward skip the five letters of "level". For example, "level7" gives
    // 7, and value becomes 6 after the decrement.
    for (i = 5; i < Application.loadedLevelName.Length; i++)
    {
      strToCut += Application.loadedLevelName[i];
    }
    int value;
    int.TryParse(strToCut, out value);
    value--;
    // Each level owns five ints at value·5: index 0 is set to 1 for the following level, 1 holds
    // the best bird count, 2 that level's bird total, 3 the best star points and 4 the star total.
    // The totals are written only together with a new best.
    if (birdsCollected > statistics.data[value * 5 + 1])
    {
      statistics.data[value * 5 + 1] = birdsCollected;
      statistics.data[value * 5 + 2] = birds.Length;
    }
    // The star total counts each big star as 50, matching the way starsCollected adds them.
    if (starsCollected > statistics.data[value * 5 + 3])
    {
      statistics.data[value * 5 + 3] = starsCollected;
      statistics.data[value * 5 + 4] = stars.Length + bigStarsCount * 49;
    }
    // The following level's entry is set only while value is below 29, so the record covers levels
    // 0–29.
    if (value < 29)
    {
      statistics.data[(value + 1) * 5] = 1;
      int sum = 0;
      // Adds the best bird counts of every level; this total unlocks bonuses.
      for (i = 0; i < statistics.data.Length / 5; i++)
      {
        sum += statistics.data[i * 5 + 1];
      }
      // Completing the 12th level (value 11) or the 24th (value 23) with enough total birds sets a
      // bonusOpen entry to 1, unless it is already 2.
      switch (value)
      {
      case 11:
        if (sum >= statistics.birdsNeed[2] && statistics.bonusOpen[1] != 2)
        {
          statistics.bonusOpen[1] = 1;
        }
        break;
      case 23:
        if (sum >= statistics.birdsNeed[4] && statistics.bonusOpen[0] != 2)
        {
          statistics.bonusOpen[0] = 1;
        }
        break;
      }
    }
    // Star points are added to the running total every time this runs, not only on a new best.
    statistics.starsCount += starsCollected;
    statistics.Save();
  }

  public void refreshTimer()
  {
    // The countdown shows only while permanent parachutes are below the maximum.
    if (statistics.parachutesCount >= statistics.parachutesMaximum)
    {
      timerLabel.enabled = false;
    }
    else
    {
      timerLabel.enabled = true;
    }
    if (statistics.parachutesCount <= statistics.parachutesMaximum)
    {
      parachutesLabel.text = "" + (statistics.parachutesCount + statistics.disposableParachutes);
      // Shows timer+1 as minutes:seconds, with a 0 in front of seconds below 10. For example,
      // timer 64 gives 65, shown as "1:05", and timer 8 gives "0:09".
      timerLabel.text = (((long)((statistics.timer + 1) / 60)) + ":" +
      (((statistics.timer + 1) - ((long)((statistics.timer + 1) / 60)) * 60) < 10 ? "0" : "") +
      ((long)((statistics.timer + 1) - ((long)((statistics.timer + 1) / 60)) * 60)));
    }
  }

  public void buttonReplayClick()
  {
    // Restarting in place needs at least one parachute. Otherwise the no-parachutes message shows
    // and the menu code in Update lays out the timer under it.
    if (statistics.parachutesCount + statistics.disposableParachutes > 0)
    {
      // A new flying bonus is drawn only after a win, following the same rules as Start.
      if (finish)
      {
        for (i = 0; i < bonuses.Length; i++)
        {
          bonuses[i].GetComponent<bonusShurikenEmit>().enabled = false;
        }
        if (statistics.wins >= statistics.maxWins)
        {
          statistics.maxWins = UnityEngine.Random.Range(1, 4);
          statistics.wins = 0;
          for (i = 0; i < bonusFly.Length; i++)
          {
            bonusFly[i] = false;
          }
          k = UnityEngine.Random.Range(0, 100);
          if ((k >= 0) && (k <= 60))
          {
            bonusFly[2] = true;
          }
          if ((k >= 61) && (k <= 70))
          {
            bonusFly[0] = true;
          }
          if ((k >= 71) && (k <= 80))
          {
            bonusFly[3] = true;
          }
          if ((k >= 81) && (k <= 100))
          {
            bonusFly[1] = true;
          }
          if (bonusFly[0])
          {
            for (i = 0; i < bonuses.Length; i++)
            {
              if ((bonuses[i].name == "elixirBonus"))
              {
                break;
              }
            }
          }
          else if (bonusFly[1])
          {
            for (i = 0; i < bonuses.Length; i++)
            {
              if ((bonuses[i].name == "magnetBonus"))
              {
                break;
              }
            }
          }
          else if (bonusFly[2])
          {
            for (i = 0; i < bonuses.Length; i++)
            {
              if ((bonuses[i].name == "dragchuteBonus"))
              {
                break;
              }
            }
          }
          else if (bonusFly[3])
          {
            for (i = 0; i < bonuses.Length; i++)
            {
              if ((bonuses[i].name == "parachuteBonus"))
              {
                break;
              }
            }
          }
          if (i >= bonuses.Length)
          {
            for (i = 0; i < bonuses.Length; i++)
            {
              if ((bonuses[i].name == "dragchuteBonus"))
              {
                break;
              }
            }
          }
          bonusIndex = i;
          // A bonus drawn on replay is placed farther down than in Start, between −80 and −43, and
          // its bonusMove is reset before it starts.
          bonuses[i].transform.parent.position = new Vector3(UnityEngine.Random.Range(-3.15f, 3.15f), UnityEngine.Random.Range(-80f, -43f));
          bonuses[i].GetComponent<bonusMove>().Reset();
          bonuses[i].collider2D.enabled = true;
          bonuses[i].renderer.enabled = true;
          bonuses[i].animation.enabled = true;
          bonuses[i].GetComponent<bonusShurikenEmit>().enabled = true;
          bonuses[i].animation.Play();
        }
      }
      // Clears every state flag and sets back the three one-shot gates, so the crash, win and
      // dragchute sequences can run again.
      finish = crushed = tapToBird = tapToRag = turnRightPressed = turnLeftPressed = pause = wire = ragAttack = showYouWin =
      changeCatBasicAnimation = oscillateCat = paperAttack = fall = placeCat = starLeftSplash = starRightSplash = bonusActive[0] = bonusActive[1] = bonusActive[2] =
      starEarnPlay[0] = starEarnPlay[1] = starEarnPlay[2] = false;
      tryAgainMenuShow = dragchuteMove = playOnce = true;
      buttonPause.GetComponent<UISprite>().spriteName = "ButtonPause";
      buttonPause.GetComponent<UIButton>().normalSprite = "ButtonPause";
      buttonPause.transform.localScale = new Vector3(1f, 1f, 1f);
      buttonPause.collider.enabled = catBasic.collider2D.enabled = catBasic.renderer.enabled = buttonTurnRight.collider.enabled =
      buttonTurnRight.GetComponent<UISprite>().enabled = buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled =
      buttonPause.GetComponent<UIButton>().enabled = buttonPause.GetComponent<UISprite>().enabled = true;
      // Fixed start positions for the camera and cat; catBasic also gets back its rotation, scale
      // and "fly" animation.
      cameraUI.transform.position = new Vector3(0f, -38.2f, 0f);
      catBasic.transform.position = new Vector3(0f, -36.6f, 0f);
      catBasic.transform.localRotation = Quaternion.identity;
      catBasic.transform.localScale = new Vector3(0.0045f, 0.0045f, 0f);
      catBasicSA.state.SetAnimation(0, "fly", true);
      catFinish.transform.localPosition = new Vector3(-12f, -195.168f, 0f);
      catBasic.renderer.sharedMaterial.color = new Color(1f, 1f, 1f, 1f);
      UISprite buttonForwardSprite = buttonForward.GetComponent<UISprite>();
      // Hides every win, lose and pause widget and the result stars, and stops the parachute
      // tweens, so the field of play is clear.
      starRight.transform.GetChild(0).GetComponent<UISprite>().enabled = starMiddle.transform.GetChild(0).GetComponent<UISprite>().enabled =
      starLeft.transform.GetChild(0).GetComponent<UISprite>().enabled = parachute.GetComponent<TweenScale>().enabled =
      parachute.GetComponent<TweenPosition>().enabled = starsLabel.enabled = birdsLabel.enabled = gameOverForm.GetComponent<UISprite>().enabled =
      starRight.GetComponent<UISprite>().enabled = starMiddle.GetComponent<UISprite>().enabled = starLeft.GetComponent<UISprite>().enabled =
      parachute.GetComponent<UISprite>().enabled = paperCat.GetComponent<paperClick>().click = paperCat.renderer.enabled =
      dragchute.renderer.enabled = magnet.renderer.enabled = pauseLabel.enabled = backgroundPause.renderer.enabled = 
      youHaveLostLabel.enabled = tryAgainLabel.enabled = totalScoreLabel.enabled = starsScoreLabel.enabled =
      birdsScoreLabel.enabled = youWinLabel.enabled = catFinish.renderer.enabled = totalScoreCaptionLabel.enabled =
      catGameOver.renderer.enabled = backgroundPause.renderer.enabled = crystPlus.enabled = parachutesPlus.enabled =
      timerLabel.enabled = crystLabel.enabled = crystmeter.enabled = parachutesLabel.enabled = parachutemeter.enabled =
      buttonHomeP.collider.enabled = buttonHomeP.GetComponent<UISprite>().enabled = buttonReplayP.collider.enabled =
      buttonReplayP.GetComponent<UISprite>().enabled = buttonReplay.collider.enabled = buttonReplay.GetComponent<UISprite>().enabled =
      buttonTryAgainReplay.collider.enabled = buttonTryAgainReplay.GetComponent<UISprite>().enabled = buttonBuy.collider.enabled =
      buttonBuy.GetComponent<UISprite>().enabled = buttonBack.collider.enabled = buttonBack.GetComponent<UISprite>().enabled =
      buttonForward.collider.enabled = buttonForwardSprite.enabled = false;
      // Sets the parachute tweens back to their start so the next lose menu plays them from the
      // beginning.
      parachute.GetComponent<TweenPosition>().ResetToBeginning();
      parachute.GetComponent<TweenScale>().ResetToBeginning();
      // Moves the try-again caption back to its normal place; the no-parachutes case moves it to
      // 0.
      tryAgainLabel.transform.localPosition = new Vector3(0f, 170f, 0f);
      dustOld.particleEmitter.enabled = feathers.particleEmitter.enabled = feathersBlue.particleEmitter.enabled = smallClouds.particleEmitter.enabled =
      starSplash.particleEmitter.enabled = dustOld.renderer.enabled = true;
      starSplash.particleEmitter.ClearParticles();
      smallClouds.particleEmitter.ClearParticles();
      feathers.particleEmitter.ClearParticles();
      feathersBlue.particleEmitter.ClearParticles();
      dustOld.particleEmitter.ClearParticles();
      // Undoes the sorting order that parachutePoof sets on the dust.
      dustOld.renderer.sortingOrder = prevDustOldSortingOrder;
      catBasic.GetComponent<SkeletonAnimation>().timeScale = 1f;
      foreach (GameObject cond in conditioners)
      {
        cond.GetComponent<SkeletonAnimation>().timeScale = 1f;
      }
      for (i = 0; i < catGameOver.transform.childCount; i++)
      {
        catGameOver.transform.GetChild(i).renderer.enabled = false;
      }
      for (i = 0; i < stars.Length; i++)
      {
        stars[i].GetComponent<Animator>().speed = 1;
        stars[i].renderer.enabled = stars[i].collider2D.enabled = stars[i].GetComponent<Animator>().enabled = true;
        starCatch[i] = 0;
        stars[i].transform.position = starsPos[i];
      }
      for (i = 0; i < windowFlowers.Length; i++)
      {
        windowFlowers[i].renderer.enabled = true;
      }
      for (i = 0; i < birds.Length; i++)
      {
        birds[i].renderer.enabled = birds[i].collider2D.enabled = true;
        birds[i].GetComponent<SkeletonAnimation>().timeScale = 1f;
      }
      for (i = 0; i < boxes.Length; i++)
      {
        boxes[i].renderer.enabled = true;
      }
      for (i = 0; i < flinders.Length; i++)
      {
        flinders[i].renderer.enabled = false;
        flinders[i].rigidbody2D.velocity = new Vector2(0f, 0f);
        flinders[i].rigidbody2D.angularVelocity = 0f;
      }
      for (i = 0; i < pipes.Length; i++)
      {
        pipes[i].renderer.enabled = true;
        pipes[i].transform.GetChild(0).renderer.enabled = false;
      }
      for (i = 0; i < flashes.Length; i++)
      {
        flashes[i].GetComponent<Animator>().speed = 1f;
      }
      // Buckets go back to uncollected, and each inner sprite returns to its holder's position.
      // The grandparent collider stays off, as after the bucket tutorial.
      for (i = 0; i < buckets.Length; i++)
      {
        buckets[i].GetComponent<bucketClick>().click = false;
        buckets[i].transform.GetChild(0).transform.GetChild(0).renderer.enabled = false;
        buckets[i].collider2D.enabled = true;
        buckets[i].transform.GetChild(0).renderer.enabled = true;
        buckets[i].renderer.enabled = true;
        buckets[i].transform.parent.collider2D.enabled = false;
        buckets[i].transform.GetChild(0).transform.GetChild(0).transform.position = buckets[i].transform.GetChild(0).transform.position;
      }
      for (i = 0; i < nests.Length; i++)
      {
        nests[i].collider2D.enabled = true;
        nests[i].renderer.enabled = true;
      }
      for (i = 0; i < transformers.Length; i++)
      {
        transformers[i].transform.parent.renderer.enabled = true;
        transformers[i].collider2D.enabled = true;
        transformers[i].GetComponent<Animator>().enabled = true;
        transformers[i].GetComponent<Animator>().Play(0);
        transformers[i].renderer.enabled = true;
        transformers[i].transform.GetChild(0).renderer.enabled = false;
        transformers[i].transform.GetChild(0).transform.GetChild(0).renderer.enabled = false;
      }
      for (i = 0; i < transformerParts.Length; i++)
      {
        transformerParts[i].renderer.enabled = false;
        transformerParts[i].rigidbody2D.velocity = new Vector2(0f, 0f);
        transformerParts[i].rigidbody2D.angularVelocity = 0f;
      }
      for (i = 0; i < advertisements.Length; i++)
      {
        advertisements[i].renderer.enabled = true;
        advertisements[i].transform.GetChild(0).renderer.enabled = false;
      }
      // Each rag is reparented back under its own object, its click is cleared and it is shown
      // again, undoing the attachment to the cat.
      for (i = 0; i < rags.Length; i++)
      {
        rags[i].GetComponent<ragsMove>().rag.transform.parent = rags[i].transform;
        rags[i].GetComponent<ragsMove>().rag.renderer.enabled = rags[i].GetComponent<ragsMove>().click = false;
        rags[i].renderer.enabled = rags[i].collider2D.enabled = rags[i].GetComponent<ragsMove>().enabled = true;
      }
      for (i = 0; i < roofParts.Length; i++)
      {
        roofParts[i].renderer.enabled = false;
        roofParts[i].rigidbody2D.velocity = new Vector2(0f, 0f);
        roofParts[i].rigidbody2D.angularVelocity = 0f;
      }
      // Planks get their click state cleared and are shown again, and all of their child renderers
      // are hidden.
      for (i = 0; i < planks.Length; i++)
      {
        planks[i].GetComponent<plankDestroy>().click = false;
        planks[i].renderer.enabled = planks[i].collider2D.enabled = true;
        for (j = 0; j < planks[i].transform.childCount; j++)
        {
          planks[i].transform.GetChild(j).renderer.enabled = false;
        }
      }
      // Papers are reset and stopped at frame 0 with paperMove disabled; Update turns them back on
      // when the cat comes within 16 units.
      for (i = 0; i < papers.Length; i++)
      {
        papers[i].GetComponent<paperMove>().Reset();
        papers[i].renderer.GetComponent<paperMove>().enabled = false;
        papers[i].animation.Rewind();
        papers[i].animation.Stop();
        papers[i].renderer.enabled = papers[i].collider2D.enabled = papers[i].animation.enabled = true;
      }
      // The crystal comes back only if this level's crystal was never saved as caught.
      if (statistics.disposableCrystals[statistics.currentLevel] > 0)
      {
        for (i = 0; i < crystals.Length; i++)
        {
          crystals[i].collider2D.enabled = crystals[i].renderer.enabled = crystals[i].animation.enabled = crystals[i].GetComponent<bonusShurikenEmit>().enabled = true;
          crystals[i].animation.Play();
        }
      }

      // The bonus button shows again only if a selected bonus is still owned.
      if ((statistics.bonusSelected > -1) && (statistics.bonusCount[statistics.bonusSelected] > 0))
      {
        buttonBonus.GetComponent<UISprite>().enabled = bonusCount.enabled = bonusCountLabel.enabled = buttonBonus.collider.enabled = true;
        for (i = 0; i < buttonBonus.transform.childCount; i++)
        {
          if (buttonBonus.transform.GetChild(i).name == "bonus" + statistics.bonusSelected)
          {
            buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = true;
          }
        }
      }

      // The bonus timers are set to 0 here. A bonus pickup sets its own timer to the full
      // duration, so a 0 is never used as a duration.
      birdsCollected = starsCollected = turning = 0;
      smokePoofCount = 8;
      elixirTime = magnetTime = dragchuteTime = catGameOverOscillationArgument = catGameOverOscillationFunc = 0;
      dragchuteSpeedPercent = 1.0f;
      // The base speed and all crash, win and electrocution timers are set back to their Start
      // values.
      speedPercent = prevSpeedPercent = 1.5f;
      catSpeedWithRags = 1.0f;
      catSpeedWithPaper = 1.0f;
      crushTime = 1.4f;
      cameraMoveTime = 0.9f;
      tryAgainTime = 2f;
      finishTime = 2f;
      wireTime = 0.5f;
      wireRotationIncrement = 0f;
      updateInterval = 0.0125f;
      oscillationSpeed = 0.018f;
      smokePoofTimeInterval = 1f;
      // With 8 puffs this is 0.125 seconds again; the line before it has no lasting effect.
      smokePoofTimeInterval = smokePoofTime / smokePoofCount;
      // Undoes the play-once setting from the magnet's expiry, so a later magnet loops again.
      magnet.animation.wrapMode = WrapMode.Loop;
      // Cancels a pause left on when replaying from the pause menu.
      Time.timeScale = 1f;
      allTrees.transform.position = treesPos;
      for (i = 0; i < oscillate.Length; i++)
      {
        oscillate[i] = false;
        oscillationArgument[i] = oscillationFunc[i] = 0f;
      }
      // Sets the trees and clouds back to their start positions after scrolling and the crash
      // camera move.
      allClouds.transform.position = allCloudsPos;
      for (i = 0; i < clouds.Length; i++)
      {
        clouds[i].transform.position = cloudsPos[i];
      }
      birdsCollectedLabel.text = starsCollectedLabel.text = "0";
      // Stopping first makes the music restart from its beginning.
      music.audio.Stop();
      sfx.audio.PlayOneShot(clip.click[UnityEngine.Random.Range(0, clip.click.Length)]);
      music.audio.Play();
    }
    else
    {
      // The caption moves to the center while the no-parachutes label shows.
      youDontHaveParachutesLabel.enabled = true;
      tryAgainLabel.transform.localPosition = new Vector3(0f, 0f, 0f);
    }
  }

  public void buttonBackClick()
  {
    // Clears any pause before a scene load or menu change, since Time.timeScale carries across
    // scenes.
    Time.timeScale = 1.0f;
    sfx.audio.PlayOneShot(clip.click[UnityEngine.Random.Range(0, clip.click.Length)]);
    // With no parachutes left, currentLevel is set to −2 before any scene change.
    if (statistics.parachutesCount + statistics.disposableParachutes <= 0)
    {
      statistics.currentLevel = -2;
    }
    // The bonus selection is cleared on every back press, including returns from the store.
    statistics.bonusSelected = -1;
    switch (currentMenu)
    {
    // From the level itself: a finished run is saved first, then the "levels" scene loads. A crash
    // is not saved.
    case 0: // Level.
      if (finish)
      {
        saveStatistics();
      }
      Application.LoadLevel("levels");
      break;
    case 1: // Store while win. Change menu. Place menu object. Set revert menu object. Set revert some menu attributes.
      // Closing the store over the win screen hides every store widget and rebuilds the win screen
      // exactly as the win delay does.
      hideAllChildWidgets(store);
      parachutemeter.enabled = starsLabel.enabled = birdsLabel.enabled = totalScoreLabel.enabled = starsScoreLabel.enabled =
      birdsScoreLabel.enabled = starRight.GetComponent<UISprite>().enabled = starMiddle.GetComponent<UISprite>().enabled =
      starLeft.GetComponent<UISprite>().enabled = youWinLabel.enabled = gameOverForm.GetComponent<UISprite>().enabled =
      totalScoreCaptionLabel.enabled = backgroundPause.renderer.enabled = buttonReplay.collider.enabled =
      buttonReplay.GetComponent<UISprite>().enabled = buttonForward.collider.enabled =
      buttonForward.GetComponent<UISprite>().enabled = buttonBuy.collider.enabled = buttonBuy.GetComponent<UISprite>().enabled =
      buttonBack.collider.enabled = buttonBack.GetComponent<UISprite>().enabled = crystPlus.collider.enabled = crystPlus.enabled =
      parachutesPlus.collider.enabled = parachutesPlus.enabled = timerLabel.enabled = crystLabel.enabled = crystmeter.enabled =
      parachutesLabel.enabled = true;
      buttonPause.GetComponent<UIButton>().enabled = buttonPause.GetComponent<UISprite>().enabled =
      buttonPause.collider.enabled = false;
      buttonPause.transform.localScale = new Vector3(0f, 0f, 0f);
      buttonReplay.transform.localPosition = new Vector3(-5f, -16.5f, 0f);
      birdsScoreLabel.text = (birdsCollected * 100) + "";
      starsScoreLabel.text = (starsCollected * 10) + "";
      birdsLabel.text = "Birds: " + birdsCollected + "/" + birds.Length;
      starsLabel.text = "Stars: " + starsCollected;
      starsCollectedLabel.text = starsCollected + "";
      totalScoreLabel.text = ((starsCollected * 10) + (birdsCollected * 100)) + "";
      crystLabel.text = (crystalCatch ? 1 : 0) + "";
      // Sets every dust particle material back to opaque white.
      for (i = 0; i < dustOld.particleEmitter.renderer.materials.Length; i++)
      {
        dustOld.particleEmitter.renderer.materials[i].color = new Color(1f, 1f, 1f, 1f);
      }
      refreshTimer();
      // A star sprite is shown again only where its starEarnPlay flag is still set.
      if (starEarnPlay[0])
      {
        starLeft.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
      }
      if (starEarnPlay[1])
      {
        starMiddle.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
      }
      if (starEarnPlay[2])
      {
        starRight.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
      }
      currentMenu = 0;
      break;
    case 2: // Store if lose. Change menu. Place menu object. Set revert menu object. Set revert some menu attributes.
      // Closing the store over the lose screen brings back the lost label and the buy and
      // try-again buttons, with the caption fully opaque.
      hideAllChildWidgets(store);
      tryAgainLabel.color = new Color(1f, 1f, 1f, 1f);
      crystLabel.text = (crystalCatch ? 1 : 0) + "";
      starsCollectedLabel.text = starsCollected + "";
      youHaveLostLabel.enabled = buttonBuy.collider.enabled = buttonBuy.GetComponent<UISprite>().enabled =
      buttonTryAgainReplay.collider.enabled = buttonTryAgainReplay.GetComponent<UISprite>().enabled = true;
      currentMenu = 0;
      break;
    }
    // Stops music and effects after any of the cases, including after the click sound played
    // above.
    music.audio.Stop();
    sfx.audio.Stop();
  }

  public void buttonForwardClick()
  {
    // Saves first, since the next level is chosen from the same level-name number.
    saveStatistics();
    string Level = Application.loadedLevelName;
    string strToCut = string.Empty;
    for (i = 5; i < Level.Length; i++)
    {
      strToCut += Level[i];
    }
    int value;
    int.TryParse(strToCut, out value);
    // Level 30 stays 30, so forward from the last level gives currentLevel 29; every other level
    // moves on by one.
    if (value < 30)
    {
      value++;
    }
    // nextButtonClick, together with currentLevel, is what the "levels" scene receives after the
    // load.
    statistics.currentLevel = value - 1;
    statistics.nextButtonClick = true;
    sfx.audio.PlayOneShot(clip.click[UnityEngine.Random.Range(0, clip.click.Length)]);
    Application.LoadLevel("levels");
  }

  public void houseClick()
  {
    // Passes the click on to houseEvents with true.
    houseEv.levelChangeEnabled(true);
  }

  public void parachutePoof()
  {
    // Runs only while the store is hidden: it puffs dust at the parachute above other sprites
    // (order 10) and hides the parachute. Replay sets the dust's order back.
    if (!store.GetComponent<UISprite>().enabled)
    {
      dustOld.renderer.sortingOrder = 10;
      dustOld.transform.position = parachute.transform.position;
      dustOld.particleEmitter.Emit();
      parachute.GetComponent<UISprite>().enabled = false;
      sfx.audio.PlayOneShot(clip.parachute[UnityEngine.Random.Range(0, clip.parachute.Length)]);
    }
  }

  public void buttonHardReplayClick()
  {
    // Reloads through the "levels" scene. It sets nextButtonClick and this level's currentLevel
    // when a parachute remains, and currentLevel −2 otherwise.
    Time.timeScale = 1.0f;
    string Level = Application.loadedLevelName;
    string strToCut = string.Empty;
    if (statistics.parachutesCount + statistics.disposableParachutes > 0)
    {
      for (i = 5; i < Level.Length; i++)
      {
        strToCut += Level[i];
      }
      int value;
      int.TryParse(strToCut, out value);
      statistics.currentLevel = value - 1;
      statistics.nextButtonClick = true;
    }
    else
    {
      statistics.currentLevel = -2;
    }
    sfx.audio.PlayOneShot(clip.click[UnityEngine.Random.Range(0, clip.click.Length)]);
    // Only a finished run is saved; a hard replay after a crash keeps no records.
    if (finish)
    {
      saveStatistics();
    }
    Application.LoadLevel("levels");
  }

// Make UI all child widgets inactive.
  public void hideAllChildWidgets(GameObject widgetsToHide)
  {
    // Turns off the sprite, label and collider on this object where present. The GameObjects stay
    // active, so the widgets can be turned back on one by one.
    if (widgetsToHide.GetComponent<UISprite>() != null)
    {
      widgetsToHide.GetComponent<UISprite>().enabled = false;
    }
    if (widgetsToHide.GetComponent<UILabel>() != null)
    {
      widgetsToHide.GetComponent<UILabel>().enabled = false;
    }
    if (widgetsToHide.collider != null)
    {
      widgetsToHide.collider.enabled = false;
    }
    // Walks the children depth first, so the whole subtree is hidden; the recursion is as deep as
    // the hierarchy. This loop uses its own local i.
    for (int i = 0; i < widgetsToHide.transform.childCount; i++)
    {
      hideAllChildWidgets(widgetsToHide.transform.GetChild(i).gameObject);
    }
  }
}
