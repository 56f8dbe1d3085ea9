using UnityEngine;

//attach this script to any of 3 bonus gameobject buttons
//note: in this game only 1 bonus can be activated at once
public class bonusClick : MonoBehaviour 
{
	stats statistics;
	UILabel bonusCountLabel;
	GameObject buttonBonus;
	UISprite bonusCount;
	level lvl;
	
	void Start() 
	{
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		bonusCountLabel = GameObject.Find ("bonusCountLabel").GetComponent<UILabel>();
		buttonBonus = GameObject.Find ("buttonBonus");
		bonusCount = GameObject.Find ("bonusCount").GetComponent<UISprite>();
		lvl = GameObject.Find ("scripts").GetComponent<level>();
	}
	
	
	/// <summary>
	/// Spends one unit of the selected bonus (0 elixir, 1 magnet, 2 dragchute); a bonusSelected of
	/// -1 means none is chosen.
	/// </summary>
	public void OnClick()
	{
		//don't allow to activate bonus if we don't have these bonus
		if (statistics.bonusSelected > -1 && statistics.bonusCount[statistics.bonusSelected]>0 )
		{
			statistics.bonusCount[statistics.bonusSelected]--;
			bonusCountLabel.text = statistics.bonusCount[statistics.bonusSelected] + "";
			
			Collider temp;
			//if the last bonus was used
			if (statistics.bonusCount[statistics.bonusSelected] < 1)
			{
				//hide bonus button
				temp = buttonBonus.collider;
				// One chained assignment disables the label, count sprite, button sprite and
				// collider, so the button can't be clicked again.
				bonusCountLabel.enabled = bonusCount.enabled = buttonBonus.GetComponent<UISprite>().enabled = temp.enabled = false;
				
				//hide all bonus sub object icons
				for(int i=0;i<buttonBonus.transform.childCount; i++)
				{
					if (buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>()!=null)
						buttonBonus.transform.GetChild(i).gameObject.GetComponent<UISprite>().enabled = false;
				}
			}
			
			// Dust is moved to the cat's center before the switch so the elixir burst emits there.
			lvl.dustOld.transform.position = lvl.catBasic.collider2D.bounds.center;
			
			switch(statistics.bonusSelected)
			{
				case 0: //elixir
				{
					lvl.catBasic.renderer.sharedMaterial.color = new Color(1,1,1,0.5f);
					lvl.bonusActive[0] = true;
					// The duration is looked up by bonus index and that bonus's upgrade level.
					lvl.elixirTime = statistics.bonusSeconds[0,statistics.bonusUpgrade[0]];

					lvl.dustOld.particleEmitter.Emit();
				}
				break;
				
				case 1: //magnet
				{
					lvl.bonusActive[1] = true;
					// ClampForever holds the last frame after playing, so the magnet stays in its
					// end pose.
					lvl.magnet.animation.wrapMode = WrapMode.ClampForever;
					lvl.magnetTime = statistics.bonusSeconds[1,statistics.bonusUpgrade[1]];
					//restart animation
					lvl.magnet.animation.Rewind();
					lvl.magnet.animation.Play();
				}
				break;
				
				case 2: //dragchute
				{
					lvl.bonusActive[2] = lvl.dragchuteMove = true;
					
					lvl.dragchuteTime = statistics.bonusSeconds[2,statistics.bonusUpgrade[2]];
					
					lvl.dragchute.animation.Rewind("dragchuteCreate");
					lvl.dragchute.animation.Play("dragchuteCreate");
				}
				break;
			}
			
			lvl.sfx.audio.PlayOneShot(lvl.clip.click[Random.Range (0,lvl.clip.click.Length)]);
			
			lvl.sfx.audio.PlayOneShot(lvl.clip.bonusActivate[Random.Range (0,lvl.clip.bonusActivate.Length)]);
		}
	}
}
