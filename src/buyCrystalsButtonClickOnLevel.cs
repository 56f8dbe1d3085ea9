/*
 * Store button for one of three crystal packs. Its pack index comes from its own name, and
 * clicking it starts the matching purchase. Each frame it is dimmed and made unclickable until the
 * market component reports the store ready.
 */
using UnityEngine;

public class buyCrystalsButtonClickOnLevel : MonoBehaviour 
{
	stats statistics;
	private market iap;
	GameObject crystalsPriceLabel;
	public GameObject crystCollectedLabel;
	public GameObject crystalsLabel;
	
	int i;
	int number;
	int crystalsCount;
	
	void Start() 
	{
		// Index 11 is the character after the first eleven letters, so buyCrystals1Button gives 1;
		// a non-digit leaves number at 0.
		int.TryParse(gameObject.name[11]+"",out number);
		crystalsPriceLabel = GameObject.Find ("crystalsPrice"+number+"Label");
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		iap = GameObject.Find ("stats").GetComponent<market>();
		
		string temp = "";
		
		//search crystals count on panel
		for(i=1;i<crystalsLabel.GetComponent<UILabel>().text.Length;i++)
			temp+=crystalsLabel.GetComponent<UILabel>().text[i];
		int.TryParse (temp, out crystalsCount);
	}
	
	public void click()
	{
		switch(number)
		{
			case 0:Unibiller.initiatePurchase ("jumpycat.crystals.smallpack", "");break;
			case 1:Unibiller.initiatePurchase ("jumpycat.crystals.mediumpack", "");break;
			case 2:Unibiller.initiatePurchase ("jumpycat.crystals.bigpack", "");break;
		}
	}

	void Update () 
	{
		if (iap.unibillerReady)
		{
			this.GetComponent<UISprite>().color = new Color(1,1,1,1.0f);
			this.collider.enabled = true;
		}
		else
		{
			this.GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
			this.collider.enabled = false;
		}
	}
}
