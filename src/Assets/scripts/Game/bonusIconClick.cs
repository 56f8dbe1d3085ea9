/*
 * Handles a tap on one of three bonus icons. It reads the icon's index from its own name, toggles
 * that bonus's selection widgets on the shared levels component, hides the other two bonuses'
 * widgets, and records the choice in stats.bonusSelected. Start must run before select, because
 * select uses the levels, stats and sound objects that Start looks up.
 */
using UnityEngine;

public class bonusIconClick : MonoBehaviour 
{
	levels lvls;
	stats statistics;

	public int bonusPrice;

	GameObject music;
	GameObject sfx;
	sound clip;

	void Start()
	{
		music = GameObject.Find("music");
		sfx = GameObject.Find("sfx");
		clip = music.GetComponent<sound>();

		lvls = GameObject.Find("scripts").GetComponent<levels>();
		statistics = GameObject.Find("stats").GetComponent<stats>();

		// The sixth character of the object's name is parsed as the index, so a sixth character of
		// '1' gives 1; a failed parse leaves number at 0.
		int number;
		int.TryParse(name[5] + string.Empty, out number);

		// Indices 0, 1 and 2 get prices 200, 150 and 100. Any other digit keeps the price set in
		// the inspector.
		switch(number)
		{
		case 0:
			bonusPrice = 200;
			break;

		case 1:
			bonusPrice = 150;
			break;

		case 2:
			bonusPrice = 100;
			break;
		}
	}

	public void select()
	{
		int number;
		int.TryParse(name[5] + string.Empty, out number);

		// Nothing changes unless this bonus's collider is enabled, but the click sound still
		// plays.
		if(lvls.bonus[number].collider.enabled)
		{
			for(int i = 0; i < 3; i++)
			{
				if(i == number)
				{
					// The selection sprite's visibility is the toggle state: hidden means this tap
					// selects the bonus, shown means it deselects it.
					if(!lvls.bonusSelection[i].GetComponent<UISprite>().enabled)
					{
						lvls.buttonBuy.collider.enabled = true;
						lvls.bonusTooltip[i].enabled = true;
						lvls.bonusLabel[i].enabled = true;
						lvls.bonusBuy[i].GetComponent<UISprite>().enabled = true;
						lvls.bonusSelection[i].GetComponent<UISprite>().enabled = true;
						lvls.bonusPriceLabel.enabled = true;
						lvls.buttonBuy.GetComponent<UISprite>().enabled = true;
						lvls.buttonBuy.GetComponent<UIButton>().enabled = true;
						
						UILabel label1 = lvls.youHaveMaximumLabel;
						lvls.tapOnBonusLabel.enabled = false;
						lvls.youHaveMaximumLabel.enabled = false;
						lvls.youDontHaveLabel.enabled = false;
						label1.enabled = false;
						
						lvls.bonusPriceLabel.text = bonusPrice + string.Empty;
						
						statistics.bonusSelected = number;
					}
					else
					{
						lvls.bonusSelection[i].GetComponent<UISprite>().enabled = false;
						
						lvls.bonusTooltip[i].enabled = false;
						lvls.bonusPriceLabel.enabled = false;
						lvls.buttonBuy.GetComponent<UISprite>().enabled = false;
						lvls.buttonBuy.GetComponent<UIButton>().enabled = false;
						lvls.buttonBuy.collider.enabled = false;
						lvls.bonusLabel[i].enabled = false;
						lvls.bonusBuy[i].GetComponent<UISprite>().enabled = false;
						
						UILabel label1 = lvls.tapOnBonusLabel;
						
						lvls.tapOnBonusLabel.enabled = true;
						
						label1.enabled = true;
						// -1 marks that no bonus is selected.
						statistics.bonusSelected = -1;
					}
				}
				else
				{
					lvls.bonusSelection[i].GetComponent<UISprite>().enabled = false;
					
					lvls.bonusTooltip[i].enabled = false;
					lvls.bonusLabel[i].enabled = false;
					lvls.bonusBuy[i].GetComponent<UISprite>().enabled = false;
				}
			}
		}

		sfx.audio.PlayOneShot(clip.click[Random.Range(0, clip.click.Length)]);
	}
}
