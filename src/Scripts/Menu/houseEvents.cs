/*
 * Drives the house-selection menu. Awake gathers tagged scene objects, orders each group by the
 * index in its object name, and shows each of the five houses as unlocked or locked by comparing a
 * summed stat against a bird count parsed from its label. levelChangeEnabled then switches between
 * the house view and the six-icon level grid for the current level, filling labels and stars from
 * the shared stats component. showPlayBlockMenu and hidePlayBlockMenu add and remove a blocking
 * panel. Awake must run before the other methods, since they use its ordered arrays.
 */
using UnityEngine;

public class houseEvents : MonoBehaviour
{		
	/// <summary>
	/// Awake reorders each array so that element n is the object whose name carries index n;
	/// starsEnabled and starsDisabled hold three entries per level slot.
	/// </summary>
	internal GameObject[] houses, housesBlocked, starsEnabled, starsDisabled, 
						  tapToPlayLabels, levelLabels, levelIconsEnabled, 
						  levelIconsDisabled, levelBirds, circles, birdHouses, 
						  birdCounts;
	internal GameObject pauseBackground, buttonTurnRight, 
						buttonTurnLeft, birdsCollectedLabel, playBlocked, build;
	
	private UILabel youDontHaveParachutesLabel, timerLabel;
	private UISprite parachutemeter;
	
	private stats statistics;
	
	/// <summary>
	/// Original tint of the left turn button, saved in Awake so hidePlayBlockMenu can undo the grey
	/// set by showPlayBlockMenu.
	/// </summary>
	private Color turnButtonColor;

	/// <summary>
	/// Loop counters shared by every method in the class, so each loop resets them before use.
	/// </summary>
	private int i, j, k;
	
	/// <summary>
	/// level is the 1-based house page currently selected; maxLevel caps it and is the number of
	/// houses checked in Awake.
	/// </summary>
	internal int level, maxLevel;

	void Awake ()
	{
		starsEnabled = GameObject.FindGameObjectsWithTag("StarEnabled");
		starsDisabled = GameObject.FindGameObjectsWithTag("StarDisabled");
		pauseBackground = GameObject.Find("pauseBackground");
		levelLabels = GameObject.FindGameObjectsWithTag("LevelNumber");
		levelIconsEnabled = GameObject.FindGameObjectsWithTag("LevelIconEnabled");
		levelIconsDisabled = GameObject.FindGameObjectsWithTag("LevelIconDisabled");
		levelBirds = GameObject.FindGameObjectsWithTag("LevelBirds");
		buttonTurnLeft = GameObject.Find ("buttonTurnLeft");
		buttonTurnRight = GameObject.Find ("buttonTurnRight");
		birdsCollectedLabel = GameObject.Find("birdsCollectedLabel");
		birdCounts = GameObject.FindGameObjectsWithTag("BirdsCount");
		birdHouses = GameObject.FindGameObjectsWithTag("BirdsHouse");
		circles = GameObject.FindGameObjectsWithTag ("Circle");
		houses = GameObject.FindGameObjectsWithTag("House");
		housesBlocked = GameObject.FindGameObjectsWithTag("HouseBlocked");
		build = GameObject.Find("build");
		playBlocked = GameObject.Find("playBlocked");
		youDontHaveParachutesLabel = GameObject.Find("youDontHaveParachutesLabel").GetComponent<UILabel>();
		timerLabel = GameObject.Find ("timerLabel").GetComponent<UILabel>();
		parachutemeter = GameObject.Find("parachutemeter").GetComponent<UISprite>();
		statistics = GameObject.Find("stats").GetComponent<stats>();

		turnButtonColor = buttonTurnLeft.GetComponent<UISprite>().color;
		
		//Sort arrays by the index in their object names
		GameObject[] tmpStarsEnabled = new GameObject[starsEnabled.Length];
		GameObject[] tmpStarsDisabled = new GameObject[starsDisabled.Length];
		GameObject[] tmpLevelLabels = new GameObject[levelLabels.Length];
		GameObject[] tmpLevelIconsEnabled = new GameObject[levelIconsEnabled.Length];
		GameObject[] tmpLevelIconsDisabled = new GameObject[levelIconsDisabled.Length];
		GameObject[] tmpLevelBirds = new GameObject[levelBirds.Length];
		GameObject[] tmpBirdCounts = new GameObject[birdCounts.Length];
		GameObject[] tmpBirdHouses = new GameObject[birdHouses.Length];
		GameObject[] tmpCircles = new GameObject[circles.Length];
		GameObject[] tmpHouses = new GameObject[houses.Length];
		GameObject[] tmpHousesBlocked = new GameObject[housesBlocked.Length];

		// For each target index i, scan the found objects for the one named with i and place it at
		// slot i. A slot stays null if no name matches, and names with indices at or above the
		// count are never placed. The same pattern repeats for every group below.
		for(i = 0; i < tmpStarsEnabled.Length; i++){
			for(j = 0; j < tmpStarsEnabled.Length; j++){
				if(starsEnabled[j].name == "starStats" + i + "Enabled"){
					tmpStarsEnabled[i] = starsEnabled[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpStarsDisabled.Length; i++){
			for(j = 0; j < tmpStarsDisabled.Length; j++){
				if(starsDisabled[j].name == "starStats" + i + "Disabled"){
					tmpStarsDisabled[i] = starsDisabled[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpLevelLabels.Length; i++){
			for(j = 0; j < tmpLevelLabels.Length; j++){
				if(levelLabels[j].name == "level" + i + "Label"){
					tmpLevelLabels[i] = levelLabels[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpLevelIconsEnabled.Length; i++){
			for(j = 0; j < tmpLevelIconsEnabled.Length; j++){
				if(levelIconsEnabled[j].name == "level" + i + "IconEnabled"){
					tmpLevelIconsEnabled[i] = levelIconsEnabled[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpLevelIconsDisabled.Length; i++){
			for(j = 0; j < tmpLevelIconsDisabled.Length; j++){
				if(levelIconsDisabled[j].name == "level" + i + "IconDisabled"){
					tmpLevelIconsDisabled[i] = levelIconsDisabled[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpLevelBirds.Length; i++){
			for(j = 0; j < tmpLevelBirds.Length; j++){
				if(levelBirds[j].name == "level" + i + "BirdsLabel"){
					tmpLevelBirds[i] = levelBirds[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpBirdCounts.Length; i++){
			for(j = 0; j < tmpBirdCounts.Length; j++){
				if(birdCounts[j].name == "birds" + i + "Label"){
					tmpBirdCounts[i] = birdCounts[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpBirdHouses.Length; i++){
			for(j = 0; j < tmpBirdHouses.Length; j++){
				if(birdHouses[j].name == "bird" + i + "Image"){
					tmpBirdHouses[i] = birdHouses[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpCircles.Length; i++){
			for(j = 0; j < tmpCircles.Length; j++){
				if(circles[j].name == "circle" + i + "Image"){
					tmpCircles[i] = circles[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpHouses.Length; i++){
			for(j = 0; j < tmpHouses.Length; j++){
				if(houses[j].name == "build" + i + "Image"){
					tmpHouses[i] = houses[j];
					break;
				}
			}
		}
		for(i = 0; i < tmpHousesBlocked.Length; i++){
			for(j = 0; j < tmpHousesBlocked.Length; j++){
				if(housesBlocked[j].name == "buildBlocked" + i + "Image"){
					tmpHousesBlocked[i] = housesBlocked[j];
					break;
				}
			}
		}
		// Looked up by name rather than by tag, one per house.
		tapToPlayLabels = new GameObject[houses.Length];
		for(i = 0; i < tapToPlayLabels.Length; i++){
			tapToPlayLabels[i] = GameObject.Find("tapToPlay" + i);
		}




		// Swapped in only after all groups are sorted, so the searches above still read the
		// unsorted arrays.
		starsEnabled = tmpStarsEnabled;
		starsDisabled = tmpStarsDisabled;
		levelLabels = tmpLevelLabels;
		levelIconsEnabled = tmpLevelIconsEnabled;
		levelIconsDisabled = tmpLevelIconsDisabled;
		levelBirds = tmpLevelBirds;
		birdCounts = tmpBirdCounts;
		birdHouses = tmpBirdHouses;
		circles = tmpCircles;
		houses = tmpHouses;
		housesBlocked = tmpHousesBlocked;

		// Sums offset 1 of every five-value record across the whole stats array; for example,
		// records with 3, 0 and 5 at that offset give 8.
		int gameFinishedNumber = 0;
		for(i = 0; i < statistics.data.Length / 5; i++){
			gameFinishedNumber += statistics.data[i * 5 + 1];
		}
		
		level = 1;
		maxLevel = 5;
		
		// Assumes every sorted array has at least five entries, since indices up to maxLevel - 1
		// are used directly.
		for(i = 0; i < maxLevel; i++){
			int birdNecessaryCount;
			string tmp = birdCounts[i].GetComponent<TextMesh>().text;
			string tmp1 = string.Empty;
			// Keeps every character except code 120 so the remainder can be parsed as a plain
			// number.
			for(j = 0; j < tmp.Length; j++){
				if(tmp[j] != 120)
					tmp1 += tmp[j];
			}
			// On a failed parse birdNecessaryCount is 0, so the house counts as unlocked.
			int.TryParse(tmp1, out birdNecessaryCount);
			statistics.birdsNeed[i] = birdNecessaryCount;
			
			// Unlocked houses hide the lock graphics and show the house; the tap-to-play hint
			// appears only while its flag in stats is positive.
			if(gameFinishedNumber >= birdNecessaryCount){
				housesBlocked[i].renderer.enabled = circles[i].renderer.enabled = birdHouses[i].renderer.enabled = birdCounts[i].renderer.enabled = false;
				houses[i].renderer.enabled = true;
				if(statistics.tapToPlay[i] > 0)
					tapToPlayLabels[i].renderer.enabled = true;
			}
			else{
				houses[i].renderer.enabled = false;
				housesBlocked[i].renderer.enabled = circles[i].renderer.enabled = birdHouses[i].renderer.enabled = birdCounts[i].renderer.enabled = true;
			}
		}
	}
	
	//Enabler or disabler UI levels menu
	public void levelChangeEnabled (bool enable = true)
	{
		for(i = 0; i < levelLabels.Length; i++)
			levelLabels[i].GetComponent<UILabel>().enabled = enable;
		for(i = 0; i < levelBirds.Length; i++)
			levelBirds[i].GetComponent<UILabel>().enabled = enable;

		// Opening the grid clears the tap-to-play flag for this house, so the hint stays hidden on
		// later visits.
		if(enable == true){
			statistics.tapToPlay[level - 1] = 0;
			tapToPlayLabels[level - 1].renderer.enabled = false;
		}
				
		// The house collider is off while the grid is open and back on when it closes.
		build.collider.enabled = !enable;
		
		pauseBackground.renderer.enabled = enable;

		if(enable == true){
			UISprite turnRightSprite = buttonTurnRight.GetComponent<UISprite>();
			buttonTurnLeft.collider.enabled = buttonTurnLeft.GetComponent<UISprite>().enabled 
											= buttonTurnRight.collider.enabled 
											= turnRightSprite.enabled 
											= false;
			// Each page has six slots and each slot five stat values, so slot i of page level
			// starts at (level - 1) * 30 + i * 5. For level 2, slot 3 shows label 10 and reads
			// from index 45.
			for(i = 0; i < levelLabels.Length; i++){
				levelLabels[i].GetComponent<UILabel>().text = ((level - 1) * 6 + i + 1) + "";
				levelBirds[i].GetComponent<UILabel>().text = statistics.data[(level - 1) * 6 * 5 + i * 5 + 1] 
														   + "/" + statistics.data[(level - 1) * 6 * 5 + i * 5 + 2];
				// A zero at offset 0 shows the disabled icon with its collider; any other value
				// shows the enabled icon with its collider.
				if(statistics.data[(level - 1) * 6 * 5 + i * 5] == 0){
					UISprite sprLIEbl = levelIconsEnabled[i].GetComponent<UISprite>();
					levelIconsEnabled[i].collider.enabled = sprLIEbl.enabled = false;
					UISprite sprLIDbl = levelIconsDisabled[i].GetComponent<UISprite>();
					levelIconsDisabled[i].collider.enabled = sprLIDbl.enabled = true;
				}
				else{
					UISprite sprLIEbl = levelIconsEnabled[i].GetComponent<UISprite>();
					levelIconsEnabled[i].collider.enabled = sprLIEbl.enabled = true;
					UISprite sprLIDbl = levelIconsDisabled[i].GetComponent<UISprite>(); 
					levelIconsDisabled[i].collider.enabled = sprLIDbl.enabled = false;
				}
			}
			
			for(i = 0; i < starsEnabled.Length / 3; i++){
				
				// Accuracy is (offset 1 + offset 3) / (offset 2 + offset 4); with values 4, 6, 2,
				// 3 it is 6/9 ≈ 0.67, which lights the first two stars but not the third.
				float accuracy = (float)(statistics.data[(level - 1) * 6 * 5 + i * 5 + 1] + 
										 statistics.data[(level - 1) * 6 * 5 + i * 5 + 3]) /
								 (float)(statistics.data[(level - 1) * 6 * 5 + i * 5 + 2] + 
										 statistics.data[(level - 1) * 6 * 5 + i * 5 + 4]);

				// The first star also lights when this slot's finish entry is positive, and the
				// second when offsets 1 and 2 are equal; the third needs accuracy of essentially
				// 1.
				starsEnabled[i * 3].GetComponent<UISprite>().enabled 		= statistics.finish[(level - 1) * 6 + i] > 0 || accuracy >= 0.33;
				starsEnabled[i * 3 + 1].GetComponent<UISprite>().enabled 	= accuracy >= 0.66 || statistics.data[(level - 1) * 6 * 5 + i * 5 + 1] == statistics.data[(level - 1) * 6 * 5 + i * 5 + 2];
				starsEnabled[i * 3 + 2].GetComponent<UISprite>().enabled 	= accuracy >= 0.999999;
				
				// Each disabled star is the inverse of its enabled twin, so exactly one of each
				// pair shows.
				starsDisabled[i * 3].GetComponent<UISprite>().enabled 	   = !starsEnabled[i * 3].GetComponent<UISprite>().enabled;
				starsDisabled[i * 3 + 1].GetComponent<UISprite>().enabled  = !starsEnabled[i * 3 + 1].GetComponent<UISprite>().enabled;
				starsDisabled[i * 3 + 2].GetComponent<UISprite>().enabled  = !starsEnabled[i * 3 + 2].GetComponent<UISprite>().enabled;
			}
		}
		else{
			// Leaving the grid hides both icon variants and their colliders for every slot.
			for(i = 0; i < levelIconsEnabled.Length; i++){
				UISprite sprLIEbl = levelIconsEnabled[i].GetComponent<UISprite>();
				levelIconsDisabled[i].collider.enabled = levelIconsDisabled[i].GetComponent<UISprite>().enabled = false;
				levelIconsEnabled[i].collider.enabled = sprLIEbl.enabled = false;
			}
			// Turn buttons appear only when a neighbouring page exists: right below maxLevel, left
			// above 1.
			if(level < maxLevel){
				UISprite turnRightSprite = buttonTurnRight.GetComponent<UISprite>();
				buttonTurnRight.collider.enabled = turnRightSprite.enabled = true;
			}
			if(level > 1){
				UISprite turnLeftSprite = buttonTurnLeft.GetComponent<UISprite>();
				buttonTurnLeft.collider.enabled = turnLeftSprite.enabled = true;
			}
			// All six star sprites of each slot are hidden together.
			for(i = 0; i < starsEnabled.Length / 3; i++){
				UISprite starEnbl = starsEnabled[i * 3].GetComponent<UISprite>();
				starsDisabled[i * 3 + 2].GetComponent<UISprite>().enabled = starsDisabled[i * 3 + 1].GetComponent<UISprite>().enabled
						  = starsDisabled[i * 3].GetComponent<UISprite>().enabled = starsEnabled[i * 3 + 2].GetComponent<UISprite>().enabled
				          = starsEnabled[i * 3 + 1].GetComponent<UISprite>().enabled = starEnbl.enabled = false;
			}
		}
	}

	/// <summary>
	/// Greys both turn buttons and turns off the house and turn colliders, then enables the
	/// blocking panel and moves the timer under the message label.
	/// </summary>
	public void showPlayBlockMenu(){
		buttonTurnRight.GetComponent<UISprite>().color = buttonTurnLeft.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		buttonTurnLeft.collider.enabled = build.collider.enabled = buttonTurnRight.collider.enabled = false;
		pauseBackground.renderer.enabled = playBlocked.collider.enabled = youDontHaveParachutesLabel.enabled = true;
		timerLabel.transform.parent = youDontHaveParachutesLabel.transform;
		timerLabel.transform.localPosition = new Vector3(0,-68,0);
	}

	/// <summary>
	/// Reverses showPlayBlockMenu, restoring the tint saved in Awake and reattaching the timer to
	/// the meter at its own offset and scale.
	/// </summary>
	public void hidePlayBlockMenu(){
		pauseBackground.renderer.enabled = playBlocked.collider.enabled = youDontHaveParachutesLabel.enabled = false;
		buttonTurnLeft.GetComponent<UISprite>().color = buttonTurnRight.GetComponent<UISprite>().color = turnButtonColor;
		buttonTurnLeft.collider.enabled = build.collider.enabled = buttonTurnRight.collider.enabled = true;
		timerLabel.transform.parent = parachutemeter.transform;
		timerLabel.transform.localPosition = new Vector3(-15,-32);
		timerLabel.transform.localScale = new Vector3(1,1);
	}
}
