/*
 * Runs the comic scene: Start plays one random comic track without looping. The scene moves to the
 * main menu when the bird's animation chain is reached and finished, or when loadMainMenu is
 * called; both paths set comixShown to 1 first.
 */
using UnityEngine;

public class comix : MonoBehaviour 
{
	GameObject bird;
	stats statistics;
	GameObject music;
	GameObject sfx;
	sound clip;
	
	// Use this for initialization
	void Start() 
	{
		bird = GameObject.Find ("bird");
		statistics = GameObject.Find ("stats").GetComponent<stats>();
		sfx = GameObject.Find("sfx");
		music = GameObject.Find ("music");
		clip = music.GetComponent<sound>();
		music.audio.loop = false;
		music.audio.clip = clip.comix[Random.Range (0,clip.comix.Length)];
		music.audio.PlayScheduled(0.5f);
	}
	
	// Update is called once per frame
	void Update() 
	{
		// The bird's animationTransition is enabled by the previous link in the chain, so this
		// waits for that link to hand off and for the bird's own animation to end.
		if (bird.GetComponent<animationTransition>().enabled && !bird.animation.isPlaying)
		{
			statistics.comixShown = 1;
			//first start - into menu select level
			Application.LoadLevel("menuMain");
		}


	}
	
	public void loadMainMenu()
	{
		statistics.comixShown = 1;
		music.audio.Stop();
		Application.LoadLevel ("menuMain");
	}
}
