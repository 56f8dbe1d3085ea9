/*
 * Clicking a level icon parses its matching label's number, sets it as the level on the levels
 * component and plays a random click.
 */
using UnityEngine;

public class levelIconClick : MonoBehaviour
{
	private GameObject levelLabel, scripts, music, sfx;
	private sound clip;

	void Start (){
		// Only the sixth character of this object's name picks the label.
		levelLabel = GameObject.Find("level" + this.name[5] + "Label");
		sfx = GameObject.Find("sfx");
		music = GameObject.Find("music");
		clip = music.GetComponent<sound>();
		scripts = GameObject.Find("scripts");
	}
	
	public void click (){
		int levelCount;
		int.TryParse(levelLabel.GetComponent<UILabel>().text, out levelCount);
		scripts.GetComponent<levels>().level = levelCount;
		scripts.GetComponent<levels>().levelNumberLabel.text = "Level " + levelCount;

		sfx.audio.PlayOneShot(clip.click[Random.Range(0, clip.click.Length)]);
	}
}
