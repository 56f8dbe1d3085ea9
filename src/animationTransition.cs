/*
 * One link in a chain of delayed animations. After delayAtStart seconds it plays this object's
 * animation and each start clip on the sfx object. Once that animation stops and delayAfterFinish
 * more seconds pass, it plays nextAnimation and enables that object's own animationTransition so
 * the chain continues.
 */
using UnityEngine;

public class animationTransition : MonoBehaviour 
{
	public float delayAtStart;
	public float delayAfterFinish;
	public GameObject nextAnimation;
	bool animationStart;
	bool animationFinish;
	GameObject music;
	GameObject sfx;
	public AudioClip[] clipToPlayAfterDelayAtStart;
	
	void Start() 
	{
		animationFinish = animationStart = false;
		sfx = GameObject.Find("sfx");
		music = GameObject.Find ("music");
	}
	
	void Update() 
	{
		if (enabled)
		{
			delayAtStart -= Time.deltaTime;
			if(!animationStart)
			{
				if(delayAtStart<=0)
				{
					animation.Play();
					animationStart = true;
					for(int i=0; i < clipToPlayAfterDelayAtStart.Length; i++)
					{
						sfx.audio.PlayOneShot(clipToPlayAfterDelayAtStart[i]);
					}
				}
			}
			else
			{
				if(!animation.isPlaying)
				{
					delayAfterFinish -= Time.deltaTime;
					// animationFinish makes the hand-off happen once, even though the countdown
					// keeps running afterwards.
					if(delayAfterFinish<=0 && !animationFinish)
					{
						nextAnimation.animation.Play();
						if (nextAnimation.GetComponent<animationTransition>()!=null)
							nextAnimation.GetComponent<animationTransition>().enabled = true;
						animationFinish = true;
					}
				}
			}
		}
	}
}
