/*
 * Opens the crystal store from the level screen. Start finds three sets of tab, item and price
 * objects by indexed names. click hides the level's result and pause widgets, shows the store with
 * tab 1 selected, dims the buy buttons when there is no internet, refreshes the counters and plays
 * a click sound. Many of the objects it uses are fields of the level script, reached through the
 * scripts object.
 */
using UnityEngine;

public class crystalsTabClickOnLevel : MonoBehaviour 
{
	level lvl;
	GameObject[] tabOn;
	GameObject[] tabOff;
	GameObject[] tabLabel;
	GameObject[] item;
	GameObject[] crystals;
	GameObject[] crystalsLabel;
	GameObject[] angle;
	GameObject[] buyForLabel;
	GameObject[] buyCrystalsButton;
	GameObject[] crystalsPriceLabel;
	GameObject[] saveLabel;
	GameObject store;
	stats statistics;
	
	int i;
	
	sound clip;
	GameObject music;
	GameObject sfx;
	
	void Start () 
	{
		music = GameObject.Find ("music");
		sfx = GameObject.Find ("sfx");
		clip = music.GetComponent<sound>();

		statistics = GameObject.Find ("stats").GetComponent<stats>();
		store = GameObject.Find("store");
		lvl = GameObject.Find("scripts").GetComponent<level>();
		
		tabOn = new GameObject[3];
		tabOff = new GameObject[3];
		tabLabel = new GameObject[3];
		item = new GameObject[3];
		crystals = new GameObject[3];
		crystalsLabel = new GameObject[3];
		angle = new GameObject[3];
		buyForLabel = new GameObject[3];
		buyCrystalsButton = new GameObject[3];
		crystalsPriceLabel = new GameObject[3];
		saveLabel = new GameObject[3];
		
		// Index i fills in each name, so i=2 finds tab2On, item2 and buyCrystals2Button; the
		// crystal buttons parse the same numbering from their own names.
		for(i=0;i<3;i++)
		{
			tabOn[i] = GameObject.Find ("tab"+i+"On");
			tabOff[i] = GameObject.Find ("tab"+i+"Off");
			tabLabel[i] = GameObject.Find ("tab"+i+"Label");
			item[i] = GameObject.Find ("item"+i);
			crystals[i] = GameObject.Find ("crystals"+i);
			crystalsLabel[i] = GameObject.Find ("crystals"+i+"Label");
			angle[i] = GameObject.Find ("angle"+i);
			saveLabel[i] = GameObject.Find ("save"+i+"Label");
			buyForLabel[i] = GameObject.Find ("buyFor"+i+"Label");
			buyCrystalsButton[i] = GameObject.Find ("buyCrystals"+i+"Button");
			crystalsPriceLabel[i] = GameObject.Find ("crystalsPrice"+i+"Label");
		}
	}
	
	public void click()
	{
		// Every store widget is hidden first, and then only the parts below are switched back on.
		lvl.hideAllChildWidgets(store);
		store.GetComponent<UISprite>().enabled = true;
		for(i=0;i<3;i++)
		{
			tabOff[i].collider.enabled = true;
			tabOff[i].GetComponent<UISprite>().enabled = true;
			tabLabel[i].GetComponent<UILabel>().enabled = true;
			item[i].GetComponent<UISprite>().enabled = true;
			crystals[i].GetComponent<UISprite>().enabled = true;
			crystalsLabel[i].GetComponent<UILabel>().enabled = true;
			saveLabel[i].GetComponent<UILabel>().enabled = true;
			angle[i].GetComponent<UISprite>().enabled = true;
			buyForLabel[i].GetComponent<UILabel>().enabled = true;
			buyCrystalsButton[i].GetComponent<UISprite>().enabled = true;
			crystalsPriceLabel[i].GetComponent<UILabel>().enabled = true;
			
			// All on-state tabs are cleared here, and tab 1 is switched on again after the loop,
			// so that later step must stay after it.
			tabOn[i].GetComponent<UISprite>().enabled = false;
			//if no internet - no crystal buying
			if (statistics.haveInternet==0)
			{
				// Without internet, each buy button loses its collider, and its sprite and price
				// label drop to half alpha; otherwise both return to full opacity and the buttons
				// accept clicks.
				buyCrystalsButton[i].collider.enabled = false;
				crystalsPriceLabel[i].GetComponent<UILabel>().color = buyCrystalsButton[i].GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
			}
			else
			{
				buyCrystalsButton[i].collider.enabled = true;
				crystalsPriceLabel[i].GetComponent<UILabel>().color = buyCrystalsButton[i].GetComponent<UISprite>().color = new Color(1,1,1,1f);
			}
		}
		
		//change form
		if (lvl.finish == true)
			lvl.currentMenu = 1;
		else
			lvl.currentMenu = 2;
		
		//hide or show form/menu childrens
		lvl.buttonPause.GetComponent<UIButton>().enabled =
		lvl.buttonPause.GetComponent<UISprite>().enabled=
		lvl.buttonPause.collider.enabled = 
		lvl.starsLabel.enabled =
		lvl.birdsLabel.enabled = 
		lvl.totalScoreLabel.enabled = 
		lvl.starsScoreLabel.enabled =
		lvl.birdsScoreLabel.enabled =
		lvl.starRight.GetComponent<UISprite>().enabled =
		lvl.starMiddle.GetComponent<UISprite>().enabled =
		lvl.starLeft.GetComponent<UISprite>().enabled =
		lvl.youWinLabel.enabled =
		lvl.gameOverForm.GetComponent<UISprite>().enabled =
		lvl.totalScoreCaptionLabel.enabled =
		lvl.buttonReplay.collider.enabled =
		lvl.buttonReplay.GetComponent<UISprite>().enabled =
		lvl.buttonForward.collider.enabled =
		lvl.buttonForward.GetComponent<UISprite>().enabled =
		lvl.buttonBuy.GetComponent<UISprite>().enabled = 
		lvl.buttonBuy.collider.enabled = false;
				
		// For each star earned in this play, the first child sprite of that star is hidden; for
		// example, starEarnPlay[1] being true hides starMiddle's child.
		if (lvl.starEarnPlay[0] == true)
			lvl.starLeft.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
		if (lvl.starEarnPlay[1] == true)
			lvl.starMiddle.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
		if (lvl.starEarnPlay[2] == true)
			lvl.starRight.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
		
		// The counters are rewritten from the stats values so the store shows the current totals.
		lvl.crystLabel.text = statistics.crystalsCount+"";
		lvl.starsCollectedLabel.text = statistics.starsCount+"";
		
		// Every material of the old dust emitter, the star splash and the try-again label are set
		// to alpha 0, so they cannot be seen while the store is open.
		for(i=0;i<lvl.dustOld.particleEmitter.renderer.materials.Length;i++)
			lvl.dustOld.particleEmitter.renderer.materials[i].color = new Color(1,1,1,0);
		lvl.starSplash.particleEmitter.renderer.material.color = new Color(1,1,1,0);
		lvl.tryAgainLabel.color = new Color(1,1,1,0);
		
		// Tab 1 is shown as selected: its off sprite and collider are turned off here and its on
		// sprite turned on below. Item 0 also loses its angle and save label.
		UILabel tempLabel = lvl.youHaveLostLabel;
		tabOff[1].collider.enabled = false;
		tabOff[1].GetComponent<UISprite>().enabled = false;
		
		angle[0].GetComponent<UISprite>().enabled = false;
		saveLabel[0].GetComponent<UILabel>().enabled = false;
		lvl.buttonBuy.GetComponent<UISprite>().enabled = false;
		lvl.buttonBuy.collider.enabled = false;
		// The try-again, parachute and lost-game widgets are hidden as well.
		lvl.buttonTryAgainReplay.GetComponent<UISprite>().enabled = false;
		lvl.buttonTryAgainReplay.collider.enabled = false;
		lvl.parachute.GetComponent<UISprite>().enabled = false;
		lvl.youDontHaveParachutesLabel.enabled = false;
		tempLabel.enabled = false;
		
		tabOn[1].GetComponent<UISprite>().enabled = true;
		
		// A random click clip plays on the shared sfx object.
		sfx.audio.PlayOneShot(clip.click[Random.Range(0,clip.click.Length)]);
	}
}
