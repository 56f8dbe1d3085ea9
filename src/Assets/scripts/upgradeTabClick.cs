/*
 * Opens the bonus upgrade store from a tab button. It hides the menus behind the store, shows the
 * store's three bonus rows filled from stats, draws tab 2 as the selected tab, and disables the
 * store, turn and build controls. Start finds every widget by name once, for bonus indices 0 to 2
 * and bubbles 0 to 5, so those objects must exist when it runs. The internal arrays and statistics
 * are read by upgradeButtonClick, which redraws a row after a purchase.
 */
using UnityEngine;

public class upgradeTabClick : MonoBehaviour
{
	levels lvl;

	GameObject[] tabOn;
	GameObject[] tabOff;
	GameObject[] tabLabel;
	GameObject[] item;
	GameObject[] bonusStoreIcon;
	GameObject[] bonusStoreLabel;
	internal GameObject[] bonusTimeLabel;
	GameObject[] upgradeButton;
	internal GameObject[] upgradeStar;
	internal GameObject[] upgradeLabel;
	internal GameObject[,] bubbleOn;
	internal GameObject[,] bubbleOff;
	GameObject store;
	int i, j;

	internal stats statistics;

	GameObject sfx;
	sound clip;

	void Start()
	{
		sfx = GameObject.Find("sfx");
		clip = GameObject.Find("music").GetComponent<sound>();

		statistics = GameObject.Find("stats").GetComponent<stats>();
		store = GameObject.Find("store");
		lvl = GameObject.Find("scripts").GetComponent<levels>();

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
				// The indices are joined as digits, so bonus 1 and bubble 4 give bubble14On.
				bubbleOn[i, j] = GameObject.Find("bubble" + i + j + "On");
				bubbleOff[i, j] = GameObject.Find("bubble" + i + j + "Off");
			}
		}
	}

	public void click()
	{
		// Sets lvl.currentMenu from what is on screen: 1 if the first level icon shows in either
		// state, otherwise 2 if the wall is enabled, otherwise 0.
		if(lvl.houseEv.levelIconsEnabled[0].GetComponent<UISprite>().enabled || lvl.houseEv.levelIconsDisabled[0].GetComponent<UISprite>().enabled)
		{
			lvl.currentMenu = 1;
		}
		else if(lvl.wall.enabled)
		{
			lvl.currentMenu = 2;
		}
		else
		{
			lvl.currentMenu = 0;
		}

		// Hides every widget under the store before the store and its rows are enabled below, so
		// only the widgets chosen here are shown.
		lvl.houseEv.hidePlayBlockMenu();
		lvl.hideAllChildWidgets(store);
		lvl.hideBonusMenu();

		lvl.houseEv.levelChangeEnabled(false);

		lvl.pauseBackground.renderer.enabled = true;
		store.GetComponent<UISprite>().enabled = true;

		for(i = 0; i < 3; i++)
		{
			tabOff[i].collider.enabled = true;
			tabOff[i].GetComponent<UISprite>().enabled = true;
			tabLabel[i].GetComponent<UILabel>().enabled = true;
			tabOn[i].GetComponent<UISprite>().enabled = false;

			item[i].GetComponent<UISprite>().enabled = true;
			bonusStoreIcon[i].GetComponent<UISprite>().enabled = true;
			bonusStoreLabel[i].GetComponent<UILabel>().enabled = true;
			bonusTimeLabel[i].GetComponent<UILabel>().enabled = true;

			for(j = 0; j < 6; j++)
			{
				// A row at level 2 shows bubbles 0 and 1 lit and bubbles 2 to 5 unlit.
				bubbleOn[i, j].GetComponent<UISprite>().enabled = j < statistics.bonusUpgrade[i];
				bubbleOff[i, j].GetComponent<UISprite>().enabled = j >= statistics.bonusUpgrade[i];
			}

			// bonusSeconds has seven columns, so level 6 still has a time to show.
			bonusTimeLabel[i].GetComponent<UILabel>().text = statistics.bonusSeconds[i, statistics.bonusUpgrade[i]] + " sec.";

			upgradeButton[i].GetComponent<UISprite>().enabled = true;
			upgradeLabel[i].GetComponent<UILabel>().enabled = true;

			// bonusPrices has only six columns, so a maxed row gets Full and an unclickable button
			// instead of a price.
			if(statistics.bonusUpgrade[i] < 6)
			{
				upgradeButton[i].collider.enabled = true;
				upgradeStar[i].GetComponent<UISprite>().enabled = true;
				upgradeLabel[i].GetComponent<UILabel>().text = statistics.bonusPrices[i, statistics.bonusUpgrade[i]] + string.Empty;
			}
			else
			{
				upgradeButton[i].collider.enabled = false;
				upgradeLabel[i].GetComponent<UILabel>().text = "    Full";
			}
		}

		// Tab 2 is drawn as selected: its off sprite and collider are turned off and its on sprite
		// is shown.
		tabOff[2].collider.enabled = false;
		tabOff[2].GetComponent<UISprite>().enabled = false;
		tabOn[2].GetComponent<UISprite>().enabled = true;

		// These controls also lose their colliders, so they can't be pressed under the open store.
		lvl.buttonStore.GetComponent<UISprite>().enabled = false;
		lvl.buttonStore.collider.enabled = false;

		lvl.buttonTurnRight.GetComponent<UISprite>().enabled = false;
		lvl.buttonTurnRight.collider.enabled = false;

		lvl.buttonTurnLeft.GetComponent<UISprite>().enabled = false;
		lvl.buttonTurnLeft.collider.enabled = false;

		lvl.build.collider.enabled = false;

		sfx.audio.PlayOneShot(clip.click[Random.Range(0, clip.click.Length)]);
	}
}
