/*
 * Opens the upgrade tab of the in-level store. Start caches three of each store widget and a 3 by
 * 6 grid of on/off bubbles, all found by names built from the bonus index i and the bubble index
 * j. click hides everything under the store and redraws each bonus's tab, bubbles, duration and
 * price from stats. It then hides the level's pause, score and result widgets and marks tab 2 as
 * active. Start must run before click, and upgradeButtonClickOnLevel reads these arrays and
 * statistics to redraw one bonus after a purchase.
 */
using UnityEngine;

public class upgradeTabClickOnLevel : MonoBehaviour 
{
	level lvl;

	internal GameObject[] tabOn;
	internal GameObject[] tabOff;
	internal GameObject[] tabLabel;
	internal GameObject[] item;
	internal GameObject[] bonusStoreIcon;
	internal GameObject[] bonusStoreLabel;
	internal GameObject[] bonusTimeLabel;
	internal GameObject[] upgradeButton;
	internal GameObject[] upgradeStar;
	internal GameObject[] upgradeLabel;
	internal GameObject[,] bubbleOn;
	internal GameObject[,] bubbleOff;
	internal GameObject store;
	/// <summary>
	/// i and j are loop counters shared by Start and click; they carry no state between calls.
	/// </summary>
	int i, j;

	internal stats statistics;

	GameObject music;
	GameObject sfx;
	sound clip;

	void Start() 
	{
		music = GameObject.Find("music");
		sfx = GameObject.Find("sfx");
		clip = music.GetComponent<sound>();

		statistics = GameObject.Find("stats").GetComponent<stats>();
		store = GameObject.Find("store");
		lvl = GameObject.Find("scripts").GetComponent<level>();

		tabOn = new GameObject[3];
		tabOff = new GameObject[3];
		tabLabel = new GameObject[3];
		item = new GameObject[3];
		bonusStoreIcon = new GameObject[3];
		bonusStoreLabel = new GameObject[3];
		bonusTimeLabel = new GameObject[3];
		upgradeButton = new GameObject[3];
		upgradeStar = new GameObject[3];
		upgradeLabel = new GameObject[3];

		// Rows are bonuses and columns are the six upgrade levels.
		bubbleOn = new GameObject[3, 6];
		bubbleOff = new GameObject[3, 6];

		for(i = 0; i < 3; i++)
		{
			tabOn[i] = GameObject.Find("tab" + i + "On");
			tabOff[i] = GameObject.Find("tab" + i + "Off");
			tabLabel[i] = GameObject.Find("tab" + i + "Label");
			item[i] = GameObject.Find("item" + i);
			bonusStoreIcon[i] = GameObject.Find("bonus" + i + "StoreIcon");
			bonusStoreLabel[i] = GameObject.Find("bonus" + i + "StoreLabel");
			bonusTimeLabel[i] = GameObject.Find("bonus" + i + "TimeLabel");
			upgradeButton[i] = GameObject.Find("upgrade" + i + "Button");
			upgradeStar[i] = GameObject.Find("upgrade" + i + "Star");
			upgradeLabel[i] = GameObject.Find("upgrade" + i + "Label");

			for(j = 0; j < 6; j++)
			{
				// Names join the two indices with no separator, so i=1, j=4 finds "bubble14On".
				bubbleOn[i, j] = GameObject.Find("bubble" + i + j + "On");
				bubbleOff[i, j] = GameObject.Find("bubble" + i + j + "Off");
			}
		}
	}

	public void click()
	{
		// Every widget under the store is hidden first, so only what this method re-enables is
		// shown.
		lvl.hideAllChildWidgets(store);
		store.GetComponent<UISprite>().enabled = true;

		for(i = 0; i < 3; i++)
		{
			UILabel label = bonusStoreLabel[i].GetComponent<UILabel>();
			
			tabOff[i].collider.enabled = true;
			bonusTimeLabel[i].GetComponent<UILabel>().enabled = true;
			tabOff[i].GetComponent<UISprite>().enabled = true;
			tabLabel[i].GetComponent<UILabel>().enabled = true;
			item[i].GetComponent<UISprite>().enabled = true;
			bonusStoreIcon[i].GetComponent<UISprite>().enabled = true;
			label.enabled = true;
			
			tabOn[i].GetComponent<UISprite>().enabled = false;
			
			// Bubbles are reset to off, then the first bonusUpgrade[i] are lit; level 2, for
			// example, shows bubbles 0 and 1 on and 2 to 5 off.
			for(j = 0; j < 6; j++)
			{
				bubbleOn[i, j].GetComponent<UISprite>().enabled = false;
				bubbleOff[i, j].GetComponent<UISprite>().enabled = true;
			}
			
			for(j = 0; j < statistics.bonusUpgrade[i]; j++)
			{
				bubbleOn[i, j].GetComponent<UISprite>().enabled = true;
				bubbleOff[i, j].GetComponent<UISprite>().enabled = false;
			}

			// The duration uses the current level, which is 6 when the bonus is fully upgraded.
			bonusTimeLabel[i].GetComponent<UILabel>().text = statistics.bonusSeconds[i, statistics.bonusUpgrade[i]] + " sec.";
			
			// Below level 6 the button can be tapped and shows the next price. At 6 it stays
			// visible, but its collider is off and the label reads "Full".
			if(statistics.bonusUpgrade[i] < 6)
			{
				UILabel label1 = upgradeLabel[i].GetComponent<UILabel>();
				
				upgradeButton[i].GetComponent<UISprite>().enabled = true;
				upgradeButton[i].collider.enabled = true;
				upgradeStar[i].GetComponent<UISprite>().enabled = true;
				label1.enabled = true;
				
				upgradeLabel[i].GetComponent<UILabel>().text = statistics.bonusPrices[i, statistics.bonusUpgrade[i]] + string.Empty;
			}
			else
			{
				UILabel label1 = upgradeLabel[i].GetComponent<UILabel>();
				
				upgradeButton[i].GetComponent<UISprite>().enabled = true;
				label1.enabled = true;
				upgradeButton[i].collider.enabled = false;
				upgradeLabel[i].GetComponent<UILabel>().text = "    Full";
			}
		}

		if(lvl.finish)
			lvl.currentMenu = 1;
		else 
			lvl.currentMenu = 2;

		UISprite buyButton = lvl.buttonBuy.GetComponent<UISprite>();
		
		lvl.buttonPause.GetComponent<UIButton>().enabled = false;
		lvl.buttonPause.GetComponent<UISprite>().enabled = false;
		lvl.buttonPause.collider.enabled = false;
		lvl.starsLabel.enabled = false;
		lvl.birdsLabel.enabled = false;
		lvl.totalScoreLabel.enabled = false;
		lvl.starsScoreLabel.enabled = false;
		lvl.birdsScoreLabel.enabled = false;
		lvl.starRight.GetComponent<UISprite>().enabled = false;
		lvl.starMiddle.GetComponent<UISprite>().enabled = false;
		lvl.starLeft.GetComponent<UISprite>().enabled = false;
		lvl.youWinLabel.enabled = false;
		lvl.gameOverForm.GetComponent<UISprite>().enabled = false;
		lvl.totalScoreCaptionLabel.enabled = false;
		lvl.buttonReplay.collider.enabled = false;
		lvl.buttonReplay.GetComponent<UISprite>().enabled = false;
		lvl.buttonForward.collider.enabled = false;
		lvl.buttonForward.GetComponent<UISprite>().enabled = false;
		lvl.buttonBuy.collider.enabled = false;
		buyButton.enabled = false;
		
		// The first child of a result star sprite is hidden only for stars flagged in
		// starEarnPlay.
		if(lvl.starEarnPlay[0])
			lvl.starLeft.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
		if(lvl.starEarnPlay[1])
			lvl.starMiddle.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
		if(lvl.starEarnPlay[2])
			lvl.starRight.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
		
		lvl.crystLabel.text = statistics.crystalsCount + string.Empty;
		lvl.starsCollectedLabel.text = statistics.starsCount + string.Empty;
		
		// These particle effects are hidden by setting their material alpha to 0, not by disabling
		// them.
		for(i = 0; i < lvl.dustOld.particleEmitter.renderer.materials.Length; i++)
			lvl.dustOld.particleEmitter.renderer.materials[i].color = new Color(1f, 1f, 1f, 0f);
		
		lvl.starSplash.particleEmitter.renderer.material.color = new Color(1f, 1f, 1f, 0f);
		lvl.tryAgainLabel.color = new Color(1f, 1f, 1f, 0f);
		
		UILabel label2 = lvl.youHaveLostLabel;
		
		// upgradeButtonClickOnLevel finds this component on "tab2Off", so tab 2 is this tab. Its
		// off sprite and collider are turned off and its on sprite is shown, while tabs 0 and 1
		// keep the off state set in the loop.
		tabOff[2].collider.enabled = false;
		tabOff[2].GetComponent<UISprite>().enabled = false;
		lvl.buttonBuy.GetComponent<UISprite>().enabled = false;
		lvl.buttonBuy.collider.enabled = false;
		lvl.buttonTryAgainReplay.GetComponent<UISprite>().enabled = false;
		lvl.buttonTryAgainReplay.collider.enabled = false;
		lvl.parachute.GetComponent<UISprite>().enabled = false;
		lvl.youDontHaveParachutesLabel.enabled = false;
		label2.enabled = false;
		
		tabOn[2].GetComponent<UISprite>().enabled = true;

		sfx.audio.PlayOneShot(clip.click[Random.Range(0, clip.click.Length)]);
	}
}
