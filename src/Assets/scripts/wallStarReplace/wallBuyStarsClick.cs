/*
 * Handles the buy-stars button on the wall store panel. With at least one crystal, it trades one
 * crystal for starCountForOneCrystal stars and refreshes both counters. Otherwise it closes the
 * star panel and opens the crystals tab with a not-enough-crystals prompt. Start resolves every
 * widget by name and must run before click.
 */
using UnityEngine;

public class wallBuyStarsClick : MonoBehaviour 
{
	GameObject wallStoreStarPanel;
	GameObject storePanel;
	GameObject close;
	GameObject notEnoughCrystalsLabel;
	GameObject buyCrystalsButton;
	GameObject crystal;
	GameObject buyCrystalsLabel;
	GameObject panelUnderStar;

	UILabel starsCollectedLabel;
	UILabel crystCollectedLabel;
	UILabel buyForLabel;

	stats statistics;
	levels lvls;

	sound clip;
	GameObject music;
	GameObject sfx;

	void Start()
	{
		statistics = GameObject.Find("stats").GetComponent<stats>();
		lvls = GameObject.Find("scripts").GetComponent<levels>();

		wallStoreStarPanel = GameObject.Find("wallStoreStarPanel");
		starsCollectedLabel = GameObject.Find("starsCollectedLabel").GetComponent<UILabel>();
		crystCollectedLabel = GameObject.Find("crystCollectedLabel").GetComponent<UILabel>();

		storePanel = GameObject.Find("storePanel");
		close = GameObject.Find("close");
		notEnoughCrystalsLabel = GameObject.Find("notEnoughCrystalsLabel");
		buyCrystalsButton = GameObject.Find("buyCrystalsButton");
		crystal = GameObject.Find("crystal");
		buyCrystalsLabel = GameObject.Find("buyCrystalsLabel");
		panelUnderStar = GameObject.Find("panelUnderStar");
		buyForLabel = GameObject.Find("buyForLabel").GetComponent<UILabel>();

		music = GameObject.Find("music");
		sfx = GameObject.Find("sfx");
		clip = music.GetComponent<sound>();
	}

	public void click()
	{
		// A count of zero or less takes the else branch, so this branch never takes the crystal
		// count below 0.
		if(statistics.crystalsCount > 0)
		{
			statistics.crystalsCount--;
			crystCollectedLabel.text = statistics.crystalsCount + string.Empty;
			
			statistics.starsCount += statistics.starCountForOneCrystal;
			starsCollectedLabel.text = statistics.starsCount + string.Empty;
			
			sfx.audio.PlayOneShot(clip.buy[Random.Range(0, clip.buy.Length)]);
		}
		else
		{
			// The star panel is hidden before the crystals tab's click runs, and the prompt
			// widgets are enabled after it, so they end up visible whatever that click set.
			lvls.hideAllChildWidgets(wallStoreStarPanel);

			// The tab is found by name on each click and must carry a crystalsTabClick component.
			GameObject tab = GameObject.Find("tab1Off");
			tab.GetComponent<crystalsTabClick>().click();

			UISprite storePanelSprite = storePanel.GetComponent<UISprite>();
			
			buyCrystalsLabel.GetComponent<UILabel>().enabled = true;
			crystal.GetComponent<UISprite>().enabled = true;
			buyCrystalsButton.collider.enabled = true;
			buyCrystalsButton.GetComponent<UISprite>().enabled = true;
			notEnoughCrystalsLabel.GetComponent<UILabel>().enabled = true;
			close.collider.enabled = true;
			close.GetComponent<UISprite>().enabled = true;
			storePanel.collider.enabled = true;
			storePanelSprite.enabled = true;
		}
	}
}
