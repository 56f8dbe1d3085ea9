/*
 * Buy button for one of three crystal packs. click starts a Unibiller purchase for the pack picked
 * by the index in the object's name, and Update keeps the button dimmed and untappable until
 * market reports unibillerReady.
 */
using UnityEngine;

public class BuyCrystalsButtonClick : MonoBehaviour 
{
	stats statistics;
	market iap;
	GameObject crystalsPriceLabel;
	public GameObject crystCollectedLabel;
	public GameObject crystalsLabel;
	int i;
	int number;
	int crystalsCount;

	void Start()
	{
		// The twelfth character of the name gives the pack index; a failed parse leaves 0.
		int.TryParse(gameObject.name[11] + string.Empty, out number);
		crystalsPriceLabel = GameObject.Find("crystalsPrice" + number + "Label");

		statistics = GameObject.Find("stats").GetComponent<stats>();
		iap = GameObject.Find("stats").GetComponent<market>();

		string str = string.Empty;

		// The first character of crystalsLabel's text is skipped and the rest is parsed, so "+25"
		// gives 25.
		for(i = 1; i < crystalsLabel.GetComponent<UILabel>().text.Length; i++)
		{
			str += crystalsLabel.GetComponent<UILabel>().text[i];
		}

		int.TryParse(str, out crystalsCount);
	}

	public void click()
	{
		switch(number)
		{
		case 0:
			Unibiller.initiatePurchase("jumpycat.crystals.smallpack", string.Empty);
			break;

		case 1:
			Unibiller.initiatePurchase("jumpycat.crystals.mediumpack", string.Empty);
			break;

		case 2:
			Unibiller.initiatePurchase("jumpycat.crystals.bigpack", string.Empty);
			break;
		}
	}

	void Update()
	{	
		if(iap.unibillerReady)
		{
			GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			collider.enabled = true;
		}
		else
		{
			GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.5f);
			collider.enabled = false;
		}
	}
}
