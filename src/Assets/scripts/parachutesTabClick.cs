/*
 * Opens the store screen with its first tab selected whenever click() is called. Start caches the
 * sound objects, the store root, the levels component on "scripts", and three of each tab widget,
 * so it must run before click. click stores which menu was showing in lvl.currentMenu, hides the
 * other menus through lvl, shows every tab in its unselected state, then marks tab 0 as selected,
 * turns off the store and turn buttons, and plays a random click sound.
 */
using UnityEngine;
using System;

public class parachutesTabClick : MonoBehaviour
{
	GameObject store;
	GameObject build;
	GameObject buildBlocked;

	GameObject[] tabOn;
	GameObject[] tabOff;
	GameObject[] tabLabel;
	GameObject[] item;
	GameObject[] parachuteIcon;
	GameObject[] angle;
	GameObject[] parachutesLabel;
	GameObject[] buyForLabel;
	GameObject[] buyParachutesButton;
	GameObject[] cryst;
	GameObject[] parachutePriceLabel;
	GameObject[] saveLabel;

	levels lvl;
	/// <summary>
	/// Loop counter kept as a field and reused by the loops in Start and click.
	/// </summary>
	int i;
	GameObject music;
	GameObject sfx;
	sound clip;

	// Use this for initialization
	void Start()
	{
		music = GameObject.Find ("music");
		sfx = GameObject.Find ("sfx");
		clip = music.GetComponent<sound>();

		store = GameObject.Find ("store");
		lvl = GameObject.Find ("scripts").GetComponent<levels> ();

		tabOn = new GameObject[3];
		tabOff = new GameObject[3];
		tabLabel = new GameObject[3];
		item = new GameObject[3];
		parachuteIcon = new GameObject[3];
		angle = new GameObject[3];
		parachutesLabel = new GameObject[3];
		buyForLabel = new GameObject[3];
		buyParachutesButton = new GameObject[3];
		cryst = new GameObject[3];
		parachutePriceLabel = new GameObject[3];
		saveLabel = new GameObject[3];

		// Each index fills one slot per array from names such as "tab0On" through "tab2On";
		// GameObject.Find returns null for a missing name, and click would then throw.
		for (i = 0; i<3; i++) {
			tabOn [i] = GameObject.Find ("tab" + i + "On");
			tabOff [i] = GameObject.Find ("tab" + i + "Off");
			tabLabel [i] = GameObject.Find ("tab" + i + "Label");
			item [i] = GameObject.Find ("item" + i);
			angle [i] = GameObject.Find ("angle" + i);
			parachuteIcon [i] = GameObject.Find ("parachute" + i + "Icon");
			parachutesLabel [i] = GameObject.Find ("parachutes" + i + "Label");
			buyForLabel [i] = GameObject.Find ("buyFor" + i + "Label");
			buyParachutesButton [i] = GameObject.Find ("buyParachutes" + i + "Button");
			cryst [i] = GameObject.Find ("cryst" + i);
			parachutePriceLabel [i] = GameObject.Find ("parachutePrice" + i + "Label");
			saveLabel [i] = GameObject.Find ("save" + i + "Label");
		}
	}
	public void click()
	{
		// Picks the value for currentMenu: 1 if either level icon 0 sprite is showing, otherwise 2
		// if the wall is enabled, otherwise 0.
		if(lvl.houseEv.levelIconsEnabled[0].GetComponent<UISprite>().enabled || lvl.houseEv.levelIconsDisabled[0].GetComponent<UISprite>().enabled)
		{
			lvl.currentMenu=1;
		}
		else if(lvl.wall.enabled)
		{
			lvl.currentMenu=2;
		}
		else
		{
			lvl.currentMenu=0;
		}
		lvl.houseEv.hidePlayBlockMenu();
		lvl.hideAllChildWidgets (store);
		lvl.hideBonusMenu();
		lvl.houseEv.levelChangeEnabled (false);

		store.GetComponent<UISprite> ().enabled = true;
		lvl.pauseBackground.renderer.enabled = true;

		
		// Puts all three tabs into the unselected look; the tab 0 changes below must come after
		// this loop or it would undo them.
		for (i = 0; i<3; i++) {
			tabOn [i].GetComponent<UISprite> ().enabled = false;
			parachutePriceLabel [i].GetComponent<UILabel> ().enabled = true;

			
			tabOff [i].GetComponent<UISprite> ().enabled = true;
			
			tabOff [i].collider.enabled = true;
			
			item [i].GetComponent<UISprite> ().enabled = true;
			
			tabLabel [i].GetComponent<UILabel> ().enabled = true;
			
			parachuteIcon [i].GetComponent<UISprite> ().enabled = true;
			
			angle [i].GetComponent<UISprite> ().enabled = true;

			parachutesLabel [i].GetComponent<UILabel> ().enabled = true;

			buyForLabel[i].GetComponent<UILabel>().enabled = true;

			buyParachutesButton [i].collider.enabled = true;
			
			buyParachutesButton [i].GetComponent<UISprite> ().enabled = true;
			
			cryst [i].GetComponent<UISprite> ().enabled = true;

			saveLabel[i].GetComponent<UILabel>().enabled = true;
		}
		lvl.build.collider.enabled = false;

		// Tab 0 becomes the selected tab: its off sprite, collider, save label and angle are
		// hidden and its on sprite is shown.
		tabOff [0].GetComponent<UISprite> ().enabled = false;
		
		tabOff [0].collider.enabled = false;

		saveLabel [0].GetComponent<UILabel> ().enabled = false;

		angle [0].GetComponent<UISprite> ().enabled = false;

		lvl.buttonStore.GetComponent<UISprite> ().enabled = false;
		lvl.buttonStore.collider.enabled = false;

		lvl.buttonTurnRight.GetComponent<UISprite> ().enabled = false;
		lvl.buttonTurnRight.collider.enabled = false;

		lvl.buttonTurnLeft.GetComponent<UISprite> ().enabled = false;
		lvl.buttonTurnLeft.collider.enabled = false;
			
		tabOn [0].GetComponent<UISprite> ().enabled = true;

		// The integer Random.Range excludes its maximum, so with three clips the index is 0, 1 or
		// 2.
		sfx.audio.PlayOneShot (clip.click [UnityEngine.Random.Range(0, clip.click.Length)]);
	}
}
