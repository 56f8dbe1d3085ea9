/*
 * Handles a click on one of the parachute pack buttons in the store. Start works out which pack
 * this button sells from a digit in its own object name, then reads that pack's price and size
 * from the text of the matching labels. click spends the crystals, adds the parachutes to the
 * shared stats object and refreshes the counters. When crystals are short, it shows the
 * not-enough-crystals popup instead, and the stats are saved either way.
 */
using UnityEngine;

public class buyParachutesButtonClick : MonoBehaviour {

	private stats statistics;
	private int i;
	private int number;
	private int parachutesPrice;
	private int parachutesAdd;
	
	private GameObject parachutePriceLabel;
	private GameObject crystalsCollectedLabel;
	private GameObject parachutesLabel;
	private GameObject storePanel;
	private GameObject close;
	private GameObject notEnoughCrystalsLabel;
	private GameObject buyCrystalsButton;
	private GameObject crystal;
	private GameObject buyCrystalsLabel;
	private GameObject[] buyParachutesButton;
	
	private sound clip;
	private GameObject music;
	private GameObject sfx;
	
	void Start () {
		statistics = GameObject.Find("stats").GetComponent<stats>();
		
		buyParachutesButton = new GameObject[3];
		storePanel = GameObject.Find ("storePanel");
		close = GameObject.Find ("close");
		notEnoughCrystalsLabel = GameObject.Find ("notEnoughCrystalsLabel");
		buyCrystalsButton = GameObject.Find ("buyCrystalsButton");
		crystal = GameObject.Find ("crystal");
		buyCrystalsLabel = GameObject.Find ("buyCrystalsLabel");
		
		// Index 13 is the character right after "buyParachutes", so an object named
		// buyParachutes2Button gives number 2; only one digit is read, and a non-digit leaves
		// number at 0.
		int.TryParse (this.gameObject.name [13] + "", out number);
		
		parachutePriceLabel = GameObject.Find ("parachutePrice" + number + "Label");
		string line = "";
		// Copies the label text from its second character on, dropping the first, so a label
		// reading x40 parses as 40; text that is still not a number leaves the price at 0.
		for(i=1; i < parachutePriceLabel.GetComponent<UILabel>().text.Length; i++) {
			line += parachutePriceLabel.GetComponent<UILabel>().text[i];
		}
		int.TryParse(line, out parachutesPrice);
		
		for(i=0; i < 3; i++) {
			buyParachutesButton[i] = GameObject.Find ("buyParachutes" + i + "Button");
		}
		
		crystalsCollectedLabel = GameObject.Find("crystCollectedLabel");
		string line2 = "";
		parachutesLabel  = GameObject.Find ("parachutes" + number + "Label");
		for(i=1; i < parachutesLabel.GetComponent<UILabel>().text.Length; i++) {
			line2 += parachutesLabel.GetComponent<UILabel>().text[i];
		}
		int.TryParse(line2, out parachutesAdd);
		
		// The field now points at the total-parachutes counter, which is why the pack size has to
		// be read from the per-pack label above first.
		parachutesLabel = GameObject.Find ("parachutesLabel");
		
		music = GameObject.Find ("music");
		sfx = GameObject.Find ("sfx");
		clip = music.GetComponent<sound>();
	}
	
	public void click(){
		if(statistics.crystalsCount >= parachutesPrice) {
			statistics.crystalsCount -= parachutesPrice;
			crystalsCollectedLabel.GetComponent<UILabel>().text = statistics.crystalsCount + "";
		
			statistics.disposableParachutes += parachutesAdd;
			parachutesLabel.GetComponent<UILabel>().text = (statistics.disposableParachutes + statistics.parachutesCount) + "";
			
			sfx.audio.PlayOneShot(clip.buy[Random.Range(0, clip.buy.Length)]);
		}
		else {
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
		
		statistics.Save();
	}
}
