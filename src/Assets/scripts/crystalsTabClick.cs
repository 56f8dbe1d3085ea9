/*
 * Opens the store on its crystals tab. click notes which screen was showing in lvl.currentMenu,
 * closes the other menus and level selection, shows the pause background and store backdrop, then
 * turns on the tab buttons and the three crystal offers. Tab 1 is then switched to its selected
 * sprite. The store, turn and build controls are disabled while the store is open, and whether the
 * buy buttons work depends on statistics.haveInternet.
 */
using UnityEngine;

public class crystalsTabClick : MonoBehaviour {
	
	private levels lvl;
	
	private GameObject[] tabOn;
	private GameObject[] tabOff;
	private GameObject[] tabLabel;
	private GameObject[] item;
	private GameObject[] crystals;
	private GameObject[] crystalsLabel;
	private GameObject[] angle;
	private GameObject[] buyForLabel;
	private GameObject[] buyCrystalsButton;
	private GameObject[] crystalsPriceLabel;
	private GameObject[] saveLabel;
	
	private GameObject store;
	
	private stats statistics;
	
	private int i;
	
	private GameObject music;
	private GameObject sfx;
	private sound clip;
	
	void Start () {
		music = GameObject.Find ("music");
		sfx = GameObject.Find ("sfx");
		clip = music.GetComponent<sound>();
		
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		
		store = GameObject.Find ("store");
		lvl = GameObject.Find ("scripts").GetComponent<levels>();
		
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
		
		for(i=0; i < 3; i++) {
			tabOn[i] = GameObject.Find("tab" + i + "On");
			tabOff[i] = GameObject.Find ("tab" + i + "Off");
			tabLabel[i] = GameObject.Find ("tab" + i + "Label");
			
			item[i] = GameObject.Find ("item" + i);
			crystals[i] = GameObject.Find ("crystals" + i);
			crystalsLabel[i] = GameObject.Find ("crystals" + i + "Label");
			angle[i] = GameObject.Find ("angle" + i);
			saveLabel[i] = GameObject.Find ("save" + i + "Label");
			buyForLabel[i] = GameObject.Find ("buyFor" + i + "Label");
			buyCrystalsButton[i] = GameObject.Find ("buyCrystals" + i + "Button");
			crystalsPriceLabel[i] = GameObject.Find("crystalsPrice" + i + "Label");
		}
	}
	
	public void click() {
		// Checks in order: a visible first level icon, enabled or disabled, gives 1; otherwise an
		// enabled wall gives 2; otherwise 0.
		if(lvl.houseEv.levelIconsEnabled[0].GetComponent<UISprite>().enabled || lvl.houseEv.levelIconsDisabled[0].GetComponent<UISprite>().enabled) {
			lvl.currentMenu = 1;
		}
		else if(lvl.wall.enabled) {
			lvl.currentMenu = 2;
		}
		else {
			lvl.currentMenu = 0;
		}
		
		lvl.houseEv.hidePlayBlockMenu();
		// The store's widgets are cleared through levels first; the loop below turns back on only
		// those this tab uses.
		lvl.hideAllChildWidgets(store);
		lvl.hideBonusMenu();
		
		lvl.houseEv.levelChangeEnabled(false);
		
		lvl.pauseBackground.renderer.enabled = true;
		store.GetComponent<UISprite>().enabled = true;
		
		bool flag;
		
		for(i=0; i < 3; i++) {
			UILabel crystalsPriceLbl = crystalsPriceLabel[i].GetComponent<UILabel>();
			
			flag = true;
			
			tabOff[i].collider.enabled = flag;
			tabOff[i].GetComponent<UISprite>().enabled = flag;
			
			tabLabel[i].GetComponent<UILabel>().enabled = flag;
			
			item[i].GetComponent<UISprite>().enabled = flag;
			crystals[i].GetComponent<UISprite>().enabled = flag;
			crystalsLabel[i].GetComponent<UILabel>().enabled = flag;
			buyForLabel[i].GetComponent<UILabel>().enabled = flag;
			
			buyCrystalsButton[i].GetComponent<UISprite>().enabled = flag;
			
			crystalsPriceLbl.enabled = flag;
			
			// All three tabs get their unselected look here; tab 1 is swapped to the selected look
			// after the loop.
			tabOn[i].GetComponent<UISprite>().enabled = false;
			
			// With haveInternet at 0, the buy button cannot be clicked, and it and its price are
			// drawn at half alpha. Otherwise both are reset to full alpha and the collider is
			// re-enabled, undoing dimming left from an earlier opening.
			if(statistics.haveInternet == 0) {	 				
				 buyCrystalsButton[i].collider.enabled = false;	
				
				UILabel crystalsPriceLbl2 = crystalsPriceLabel[i].GetComponent<UILabel>();				
				Color col = new Color(1, 1, 1, 0.5f);
				
				buyCrystalsButton[i].GetComponent<UISprite>().color = col;
				crystalsPriceLbl2.color = col;
			}
			else {
				buyCrystalsButton[i].collider.enabled = true;
				
				UILabel crystalsPriceLbl2 = crystalsPriceLabel[i].GetComponent<UILabel>();
				Color col = new Color(1, 1, 1, 1);
				
				buyCrystalsButton[i].GetComponent<UISprite>().color = col;
				crystalsPriceLbl2.color = col;
			}
		}
		
		Collider build = lvl.build.collider;
		
		flag = false;
		
		tabOff[1].collider.enabled = flag;
		tabOff[1].GetComponent<UISprite>().enabled = flag;
		
		// Only the offer in slot 0 has its angle and save label hidden.
		angle[0].GetComponent<UISprite>().enabled = flag;
		saveLabel[0].GetComponent<UILabel>().enabled = flag;
		
		lvl.buttonStore.GetComponent<UISprite>().enabled = flag;
		lvl.buttonStore.collider.enabled = flag;
		
		lvl.buttonTurnRight.GetComponent<UISprite>().enabled = flag;
		lvl.buttonTurnRight.collider.enabled = flag;
		
		lvl.buttonTurnLeft.GetComponent<UISprite>().enabled = flag;
		lvl.buttonTurnLeft.collider.enabled = flag;
		
		// Switching off the build collider along with the store and turn buttons means none of
		// them take clicks behind the open store.
		build.enabled = flag;
		
		tabOn[1].GetComponent<UISprite>().enabled = true;
		
		sfx.audio.PlayOneShot(clip.click[Random.Range(0, clip.click.Length)]);
	}
}
