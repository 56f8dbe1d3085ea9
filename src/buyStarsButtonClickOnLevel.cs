/*
 * Star-store button that turns one crystal into starCountForOneCrystal stars and refreshes both
 * counters. With no crystals, it hides the star panel and opens the 'not enough crystals' form
 * instead. Start caches every label and panel it uses by name, so these objects must exist when
 * the scene starts.
 */
using UnityEngine;

public class buyStarsButtonClickOnLevel : MonoBehaviour 
{
	//starPanel buttons
	GameObject storeStar;
	
	GameObject storePanel;
	GameObject close;
	GameObject notEnoughCrystalsLabel;			
	GameObject buyCrystalsButton;	
	GameObject crystal;
	GameObject buyCrystalsLabel;
	
	//on panel buttons
	GameObject panelUnderStar;
	
	UILabel starsCollectedLabel;
	UILabel crystCollectedLabel;
	UILabel buyForLabel;
	
	stats statistics;
	level lvl;
	
	sound clip;
	GameObject music;
	GameObject sfx;
	
	void Start() 
	{
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		lvl = GameObject.Find ("scripts").GetComponent<level>();
		
		//store star panel (or field with stars)
		storeStar = GameObject.Find("storeStarPanel");
		starsCollectedLabel = GameObject.Find("starsCollectedLabel").GetComponent<UILabel>();
		crystCollectedLabel = GameObject.Find("crystCollectedLabel").GetComponent<UILabel>();
		
		storePanel = GameObject.Find("storePanel");
		close = GameObject.Find("close");
		notEnoughCrystalsLabel = GameObject.Find("notEnoughCrystalsLabel");
		buyCrystalsButton = GameObject.Find("buyCrystalsButton");
		crystal = GameObject.Find("crystal");
		buyCrystalsLabel = GameObject.Find("buyCrystalsLabel");
		
		panelUnderStar = GameObject.Find ("panelUnderStar");
		
		buyForLabel = GameObject.Find ("buyForLabel").GetComponent<UILabel>();
		
		music = GameObject.Find("music");
		sfx = GameObject.Find("sfx");
		clip = music.GetComponent<sound>();
	}
	
	//user try to buy stars for 1 crystal
	public void click()
	{
		//check if player have crystals for stars buying
		if(statistics.crystalsCount>0)
		{
			// Each click spends exactly one crystal; if starCountForOneCrystal were 10, each click
			// would add 10 stars.
			statistics.crystalsCount-=1;
			crystCollectedLabel.text = statistics.crystalsCount+"";
			
			statistics.starsCount+=statistics.starCountForOneCrystal;
			starsCollectedLabel.text = statistics.starsCount+"";
			
			sfx.audio.PlayOneShot(clip.buy[UnityEngine.Random.Range(0,clip.buy.Length)]);
		}
		else //show 'not enough crystal' form
		{
			// The star panel's widgets are hidden first, so the two panels are not shown together.
			lvl.hideAllChildWidgets(storeStar);
			
			// These are the same enabling steps as the parachute store's form; the colliders are
			// switched on along with the sprites so close and buy-crystals respond to clicks.
			UISprite tempForm = storePanel.GetComponent<UISprite>();
			buyCrystalsLabel.GetComponent<UILabel>().enabled = true;
			crystal.GetComponent<UISprite>().enabled = true;
			buyCrystalsButton.collider.enabled = true;
			buyCrystalsButton.GetComponent<UISprite>().enabled = true;
			notEnoughCrystalsLabel.GetComponent<UILabel>().enabled = true;
			close.collider.enabled = true;
			close.GetComponent<UISprite>().enabled = true;
			storePanel.collider.enabled = true;
			tempForm.enabled = true;
		}
		
	}
}
