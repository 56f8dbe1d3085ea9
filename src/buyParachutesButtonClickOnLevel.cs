/*
 * Button that trades crystals for parachutes. Start reads its pack index from its own name and
 * takes the price and pack size from the matching labels. click either spends the crystals and
 * adds the parachutes, or opens the 'not enough crystals' form, and it saves stats in both cases.
 */
using UnityEngine;

public class buyParachutesButtonClickOnLevel : MonoBehaviour 
{
	stats statistics;
	
	int i;
	int number;
	
	int parachutesPrice;
	int parachutesAdd;
	GameObject parachutePriceLabel;
	GameObject crystalsCollectedLabel;
	GameObject parachutesLabel;
	
	//play on form objects
	GameObject storePanel;
	GameObject close;
	GameObject notEnoughCrystalsLabel;			
	GameObject buyCrystalsButton;	
	GameObject crystal;
	GameObject buyCrystalsLabel;
	GameObject[] buyParachutesButton;
	
	sound clip;
	GameObject music;
	GameObject sfx;
	
	void Start() 
	{
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		buyParachutesButton = new GameObject[3];
		
		storePanel = GameObject.Find ("storePanel");
		close = GameObject.Find ("close");
		notEnoughCrystalsLabel = GameObject.Find ("notEnoughCrystalsLabel");
		buyCrystalsButton = GameObject.Find ("buyCrystalsButton");
		crystal = GameObject.Find ("crystal");
		buyCrystalsLabel = GameObject.Find ("buyCrystalsLabel");
		
		// Character 13 follows buyParachutes, so buyParachutes2Button gives index 2 and reads
		// parachutePrice2Label and parachutes2Label.
		int.TryParse(gameObject.name[13]+"",out number);
		parachutePriceLabel = GameObject.Find ("parachutePrice"+number+"Label");
		string temp = "";
		
		//search parachutes price on button
		for(i=1;i<parachutePriceLabel.GetComponent<UILabel>().text.Length;i++)
			temp+=parachutePriceLabel.GetComponent<UILabel>().text[i];
		// The loop above drops the label's first character before parsing, so a text of x12 gives
		// 12; text that is not a number gives 0.
		int.TryParse (temp, out parachutesPrice);
		
		for(i=0;i<3;i++)
			buyParachutesButton[i] = GameObject.Find("buyParachutes"+i+"Button");
		
		crystalsCollectedLabel = GameObject.Find ("crystCollectedLabel");
		temp = "";
		//search parachutes will add after buying on button
		parachutesLabel = GameObject.Find("parachutes"+number+"Label");
		for(i=1;i<parachutesLabel.GetComponent<UILabel>().text.Length;i++)
			temp+=parachutesLabel.GetComponent<UILabel>().text[i];
		int.TryParse (temp, out parachutesAdd);
		
		// parachutesLabel is reused: once the per-pack amount has been read, it points at the
		// shared total label, so this step must stay after that parse.
		parachutesLabel = GameObject.Find ("parachutesLabel");
		
		music = GameObject.Find("music");
		sfx = GameObject.Find("sfx");
		clip = music.GetComponent<sound>();
	}
	
	public void click()
	{
		//check if player have enough crystals for parachutes buying
		if (statistics.crystalsCount >= parachutesPrice)
		{
			statistics.crystalsCount-=parachutesPrice;
			crystalsCollectedLabel.GetComponent<UILabel>().text = statistics.crystalsCount+"";
			statistics.disposableParachutes += parachutesAdd;
			// The shown total is disposableParachutes plus parachutesCount.
			parachutesLabel.GetComponent<UILabel>().text = (statistics.disposableParachutes+statistics.parachutesCount)+"";
			sfx.audio.PlayOneShot(clip.buy[UnityEngine.Random.Range (0,clip.buy.Length)]);
		}
		else //show 'not enough crystal' form
		{
			// Each part of the form is enabled, including the colliders of close, the buy-crystals
			// button and the panel, so the form is both visible and clickable.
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
		statistics.Save ();
	}
}
