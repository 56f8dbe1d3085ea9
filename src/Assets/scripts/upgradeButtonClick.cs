/*
 * Buys the next upgrade level of one bonus with stars and keeps the button's look in step with
 * that level. Start takes the bonus number from the object's name and finds stats, the tab script,
 * the store panel widgets and the sound objects. Update checks each frame whether the next level
 * is affordable and greys out a maxed button. Click then either spends stars and redraws the bonus
 * row, or opens the not-enough-stars panel, and it saves stats in both cases.
 */
using UnityEngine;

public class upgradeButtonClick : MonoBehaviour
{
	GameObject storePanel;
	GameObject closeStarButton;
	GameObject notEnoughStarsLabel;
	GameObject starCountLabel;
	GameObject starSprite;
	GameObject starShadowSprite;
	GameObject buyStarsButton;
	GameObject panelUnderStar;
	upgradeTabClick upgradeTabClck;
	int number;
	int i, j;

	stats statistics;
	UILabel starsCountLabel;
	UILabel buyForLabel;

	bool noStars;

	sound clip;
	GameObject music;
	GameObject sfx;

	void Start()
	{
		// The eighth character of the name is the bonus index, so upgrade1Button gives 1; if that
		// character is not a digit, number stays 0.
		int.TryParse(gameObject.name[7] + string.Empty, out number);
		upgradeTabClck = GameObject.Find("tab2Off").GetComponent<upgradeTabClick>();
		statistics = GameObject.Find("stats").GetComponent<stats>();
		starsCountLabel = GameObject.Find("starsCollectedLabel").GetComponent<UILabel>();

		storePanel = GameObject.Find("storeStarPanel");
		closeStarButton = GameObject.Find("closeStar");
		notEnoughStarsLabel = GameObject.Find("notEnoughStarsLabel");
		starCountLabel = GameObject.Find("starCountLabel");
		starSprite = GameObject.Find("starSprite");
		starShadowSprite = GameObject.Find("starShadowSprite");
		buyStarsButton = GameObject.Find("buyStarsButton");
		panelUnderStar = GameObject.Find("panelUnderStar");
		buyForLabel = GameObject.Find("buyForLabel").GetComponent<UILabel>();

		sfx = GameObject.Find("sfx");
		music = GameObject.Find("music");
		clip = music.GetComponent<sound>();

		// Until the first Update has compared the price with the stars, a click opens the
		// not-enough-stars panel.
		noStars = true;
	}

	public void click()
	{
		if(!noStars)
		{
			// Pays the price of the current level and then raises the level. At level 0 with 250
			// stars, 100 is paid, 150 remain, the level becomes 1 and the time label reads 6 sec.
			// Here statistics and upgradeTabClck.statistics are both found by the name stats.
			statistics.starsCount -= statistics.bonusPrices[number, statistics.bonusUpgrade[number]];
			starsCountLabel.text = statistics.starsCount + string.Empty;
			upgradeTabClck.statistics.bonusUpgrade[number]++;

			// All six bubbles are turned off first, and then the first level-many bubbles are
			// turned back on.
			for(j = 0; j < 6; j++)
			{
				upgradeTabClck.bubbleOn[number, j].GetComponent<UISprite>().enabled = false;
				upgradeTabClck.bubbleOff[number, j].GetComponent<UISprite>().enabled = true;
			}

			for(j = 0; j < upgradeTabClck.statistics.bonusUpgrade[number]; j++)
			{
				upgradeTabClck.bubbleOn[number, j].GetComponent<UISprite>().enabled = true;
				upgradeTabClck.bubbleOff[number, j].GetComponent<UISprite>().enabled = false;
			}
			
			upgradeTabClck.bonusTimeLabel[number].GetComponent<UILabel>().text = upgradeTabClck.statistics.bonusSeconds[number, upgradeTabClck.statistics.bonusUpgrade[number]] + " sec.";

			// Level 6 has no price column, because bonusPrices has six columns (0 to 5). So the
			// button is greyed, its collider and star icon are hidden, and the label reads Full
			// instead of a price.
			if(upgradeTabClck.statistics.bonusUpgrade[number] > 5)
			{
				upgradeTabClck.upgradeLabel[number].GetComponent<UILabel>().text = "    Full";
				collider.enabled = false;
				upgradeTabClck.upgradeStar[number].GetComponent<UISprite>().enabled = false;
				upgradeTabClck.statistics.bonusUpgrade[number] = 6;
				GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.5f);
			}
			else
			{
				upgradeTabClck.upgradeLabel[number].GetComponent<UILabel>().text = upgradeTabClck.statistics.bonusPrices[number, upgradeTabClck.statistics.bonusUpgrade[number]] + string.Empty;
			}

			sfx.audio.PlayOneShot(clip.buy[Random.Range(0, clip.buy.Length)]);
		}
		else
		{
			// Shows the not-enough-stars panel and the buy-stars button with all its child sprites
			// and labels, and sets the star count label to starCountForOneCrystal.
			storePanel.collider.enabled = true;
			buyStarsButton.collider.enabled = true;
			
			buyStarsButton.GetComponent<UISprite>().enabled = true;
			buyForLabel.GetComponent<UILabel>().enabled = true;
			panelUnderStar.GetComponent<UISprite>().enabled = true;
			starShadowSprite.GetComponent<UISprite>().enabled = true;
			starSprite.GetComponent<UISprite>().enabled = true;
			starCountLabel.GetComponent<UILabel>().enabled = true;
			notEnoughStarsLabel.GetComponent<UILabel>().enabled = true;
			closeStarButton.collider.enabled = true;
			closeStarButton.GetComponent<UISprite>().enabled = true;
			storePanel.GetComponent<UISprite>().enabled = true;
			
			for(i = 0; i < buyStarsButton.transform.childCount; i++)
			{
				if(buyStarsButton.transform.GetChild(i).gameObject.GetComponent<UISprite>() != null)
				buyStarsButton.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = true;
				if(buyStarsButton.transform.GetChild(i).gameObject.GetComponent<UILabel>() != null)
				buyStarsButton.transform.GetChild(i).gameObject.GetComponent<UILabel>().enabled = true;
			}
			
			starCountLabel.GetComponent<UILabel>().text = statistics.starCountForOneCrystal + string.Empty;
		}
		
		statistics.Save();
	}

	void Update()
	{
		bool maxed = upgradeTabClck.statistics.bonusUpgrade[number] >= 6;

		// The price is read only below level 6; at level 6, noStars keeps its last value and the
		// button is drawn as Full.
		if(statistics.bonusUpgrade[number] < 6)
		{
			noStars = statistics.bonusPrices[number, statistics.bonusUpgrade[number]] > statistics.starsCount;
		}

		collider.enabled = maxed ? false : true;
		GetComponent<UISprite>().color = new Color(1f, 1f, 1f, maxed ? 0.5f : 1f);
		upgradeTabClck.upgradeLabel[number].GetComponent<UILabel>().text = maxed ? "    Full" : upgradeTabClck.upgradeLabel[number].GetComponent<UILabel>().text;
	}
}
