/*
 * Trades one crystal for stars from the store's star panel. click takes a crystal from the shared
 * stats object, adds starCountForOneCrystal stars, updates both counters and plays a random
 * purchase sound. With no crystals left, it hides the star panel's widgets through levels and
 * shows the not-enough-crystals popup in their place.
 */
using UnityEngine;

public class buyStarsButtonClick : MonoBehaviour {

	private GameObject storeStar;
	private GameObject storePanel;
	private GameObject close;
	private GameObject notEnoughCrystalsLabel;
	private GameObject buyCrystalsButton;
	private GameObject crystal;
	private GameObject buyCrystalsLabel;
	private GameObject panelUnderStar;
	
	private UILabel starsCollectedLabel;
	private UILabel crystCollectedLabel;
	private UILabel buyForLabel;
	
	private stats statistics;
	private levels lvls;
	
	private sound clip;
	private GameObject music;
	private GameObject sfx;
		
	void Start () {		
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		lvls = GameObject.Find ("scripts").GetComponent<levels>();
		
		storeStar = GameObject.Find("storeStarPanel");
		starsCollectedLabel = GameObject.Find ("starsCollectedLabel").GetComponent<UILabel>();
		crystCollectedLabel = GameObject.Find ("crystCollectedLabel").GetComponent<UILabel>();
		storePanel = GameObject.Find ("storePanel");
		close = GameObject.Find ("close");
		notEnoughCrystalsLabel = GameObject.Find ("notEnoughCrystalsLabel");
		buyCrystalsButton = GameObject.Find ("buyCrystalsButton");
		crystal = GameObject.Find ("crystal");
		buyCrystalsLabel = GameObject.Find ("buyCrystalsLabel");
		panelUnderStar = GameObject.Find ("panelUnderStar");
		buyForLabel = GameObject.Find ("buyForLabel").GetComponent<UILabel>();
		
		music = GameObject.Find ("music");
		sfx = GameObject.Find ("sfx");
		clip = music.GetComponent<sound>();
	}
	
	public void click() {
		// Each click costs exactly one crystal, so any positive balance is enough; if
		// starCountForOneCrystal were 5, going from 3 crystals to 2 would add 5 stars.
		if(statistics.crystalsCount > 0) {
			statistics.crystalsCount--;
			crystCollectedLabel.text = statistics.crystalsCount + ""; 
			
			statistics.starsCount += statistics.starCountForOneCrystal;
			starsCollectedLabel.text = statistics.starsCount + "";
			
			sfx.audio.PlayOneShot(clip.buy[Random.Range(0, clip.buy.Length)]);
		}
		else {
			// The star panel's widgets are hidden first, then the popup's labels and sprites are
			// shown and its colliders turned on so its buttons take clicks.
			lvls.hideAllChildWidgets(storeStar);
			
			UISprite storePanelSprite = storePanel.GetComponent<UISprite>();
			bool flag = true;
			
			buyCrystalsLabel.GetComponent<UILabel>().enabled = flag;
			crystal.GetComponent<UISprite>().enabled = flag;
			
			buyCrystalsButton.collider.enabled = flag;
			buyCrystalsButton.GetComponent<UISprite>().enabled = flag;
			
			notEnoughCrystalsLabel.GetComponent<UILabel>().enabled = flag;
			
			close.collider.enabled = flag;
			close.GetComponent<UISprite>().enabled = flag;
			
			storePanel.collider.enabled = flag;
			storePanelSprite.enabled = flag;
		}
	}
}
