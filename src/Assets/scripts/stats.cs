/*
 * Holds the player's progress and the game's tuning numbers on one object that survives scene
 * loads, and mirrors the saved part in PlayerPrefs. The first instance to wake loads every saved
 * key over the field defaults, so a key never written keeps its default, and later copies destroy
 * themselves. Each frame it refreshes the network flag and refills parachutes on a timer. Other
 * scripts change the fields directly and call Save, which writes every saved field and flushes
 * PlayerPrefs.
 */
using UnityEngine;

public class stats : MonoBehaviour
{
	static GameObject statsObject;

	// five ints a level: open, birds caught, birds in the level, stars caught, stars in the level
	public int[] data = new int[150];
	public int[] finish = new int[30];
	public int[] tapToPlay = {1, 1, 1, 1, 1};
	public int[] disposableCrystals = new int[30];
	public int[] bonusCount = new int[3];
	public int[] bonusUpgrade = new int[3];
	public int[] bonusOpen = {0, 0, 2};
	public int[] birdsNeed = new int[5];
	/// <summary>
	/// Two ints per level, saved under keys such as levelAnalytics3_1, because loadInts and
	/// saveInts take only one-dimensional arrays.
	/// </summary>
	public int[,] levelAnalytics = new int[30, 2];

	public int starsCount;
	public int crystalsCount;
	public int parachutesCount = 5;
	public int disposableParachutes;
	public int wins;
	public int maxWins = 3;
	public int musicTrigger = 1;
	public int comixShown;
	public int tappedToBucket;
	public int tappedToPaper;
	public int tappedToPlank;
	public int tappedToRags;

	// seconds to the next parachute
	public float timer = 600;

	// this session only, not saved
	public int currentLevel = -1;
	public int bonusSelected = -1;
	public int buyClick;
	public int haveInternet = 1;
	public bool nextButtonClick;

	// the game's numbers, not saved
	public int parachutesMaximum = 5;
	public int starCountForOneCrystal = 250;
	public int[,] bonusSeconds = {{5, 6, 7, 8, 9, 10, 12}, {5, 6, 7, 8, 9, 10, 12}, {5, 6, 7, 8, 9, 10, 12}};
	public int[,] bonusPrices = {{100, 200, 400, 800, 1600, 3200}, {100, 200, 400, 800, 1600, 3200}, {100, 200, 400, 800, 1600, 3200}};
	/// <summary>
	/// Refill period in seconds; it is not saved, and it equals timer's starting value.
	/// </summary>
	int parachuteSeconds = 600;

	int i, j;

	void Awake()
	{
		if(statsObject == null)
		{
			DontDestroyOnLoad(gameObject);
			statsObject = gameObject;
			load();
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Update()
	{
		// 1 when any network is reachable, 0 when none is.
		haveInternet = Application.internetReachability == NetworkReachability.NotReachable ? 0 : 1;

		// Below the cap the timer counts down, and each time it reaches zero one parachute is
		// added and the countdown restarts at 600. For example, 3 of 5 parachutes become 5 after
		// 1200 seconds of play. Any overshoot below zero is dropped, and at or above the cap the
		// timer is held full.
		if(parachutesCount < parachutesMaximum)
		{
			timer -= Time.deltaTime;

			if(timer <= 0)
			{
				parachutesCount++;
				timer = parachuteSeconds;
			}
		}
		else
		{
			timer = parachuteSeconds;
		}
	}

	void load()
	{
		// Defaults are applied before loading, so a first run has data[0] set to open the first
		// level and every disposableCrystals entry set to 1; any saved key then replaces these
		// values.
		data[0] = 1;

		for(i = 0; i < disposableCrystals.Length; i++)
			disposableCrystals[i] = 1;

		loadInts("data", data);
		loadInts("finish", finish);
		loadInts("tapToPlay", tapToPlay);
		loadInts("disposableCrystals", disposableCrystals);
		loadInts("bonusCount", bonusCount);
		loadInts("bonusUpgrade", bonusUpgrade);
		loadInts("bonusOpen", bonusOpen);
		loadInts("birdsNeed", birdsNeed);

		for(i = 0; i < 30; i++)
			for(j = 0; j < 2; j++)
				levelAnalytics[i, j] = PlayerPrefs.GetInt("levelAnalytics" + i + "_" + j, levelAnalytics[i, j]);

		starsCount = PlayerPrefs.GetInt("starsCount", starsCount);
		crystalsCount = PlayerPrefs.GetInt("crystalsCount", crystalsCount);
		parachutesCount = PlayerPrefs.GetInt("parachutesCount", parachutesCount);
		disposableParachutes = PlayerPrefs.GetInt("disposableParachutes", disposableParachutes);
		wins = PlayerPrefs.GetInt("wins", wins);
		maxWins = PlayerPrefs.GetInt("maxWins", maxWins);
		musicTrigger = PlayerPrefs.GetInt("musicTrigger", musicTrigger);
		comixShown = PlayerPrefs.GetInt("comixShown", comixShown);
		tappedToBucket = PlayerPrefs.GetInt("tappedToBucket", tappedToBucket);
		tappedToPaper = PlayerPrefs.GetInt("tappedToPaper", tappedToPaper);
		tappedToPlank = PlayerPrefs.GetInt("tappedToPlank", tappedToPlank);
		tappedToRags = PlayerPrefs.GetInt("tappedToRags", tappedToRags);
		timer = PlayerPrefs.GetFloat("timer", timer);
	}

	public void Save()
	{
		saveInts("data", data);
		saveInts("finish", finish);
		saveInts("tapToPlay", tapToPlay);
		saveInts("disposableCrystals", disposableCrystals);
		saveInts("bonusCount", bonusCount);
		saveInts("bonusUpgrade", bonusUpgrade);
		saveInts("bonusOpen", bonusOpen);
		saveInts("birdsNeed", birdsNeed);

		for(i = 0; i < 30; i++)
			for(j = 0; j < 2; j++)
				PlayerPrefs.SetInt("levelAnalytics" + i + "_" + j, levelAnalytics[i, j]);

		PlayerPrefs.SetInt("starsCount", starsCount);
		PlayerPrefs.SetInt("crystalsCount", crystalsCount);
		PlayerPrefs.SetInt("parachutesCount", parachutesCount);
		PlayerPrefs.SetInt("disposableParachutes", disposableParachutes);
		PlayerPrefs.SetInt("wins", wins);
		PlayerPrefs.SetInt("maxWins", maxWins);
		PlayerPrefs.SetInt("musicTrigger", musicTrigger);
		PlayerPrefs.SetInt("comixShown", comixShown);
		PlayerPrefs.SetInt("tappedToBucket", tappedToBucket);
		PlayerPrefs.SetInt("tappedToPaper", tappedToPaper);
		PlayerPrefs.SetInt("tappedToPlank", tappedToPlank);
		PlayerPrefs.SetInt("tappedToRags", tappedToRags);
		PlayerPrefs.SetFloat("timer", timer);

		// Flushes PlayerPrefs to disk, so the values are kept even if the app does not quit
		// normally.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads the key plus an index (data0 to data149 for data) and keeps the current value when a
	/// key is absent; the array's length decides how many keys are read.
	/// </summary>
	void loadInts(string key, int[] values)
	{
		for(int k = 0; k < values.Length; k++)
			values[k] = PlayerPrefs.GetInt(key + k, values[k]);
	}

	void saveInts(string key, int[] values)
	{
		for(int k = 0; k < values.Length; k++)
			PlayerPrefs.SetInt(key + k, values[k]);
	}
}
