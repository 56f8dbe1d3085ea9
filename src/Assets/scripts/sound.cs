/*
 * Keeps the game's sound clips on a single object that survives scene loads, with an array of
 * variants for each sound; the store scripts find this component on the object named music and
 * play a random element of an array. The first instance to wake claims the static slot, and any
 * later copy destroys itself, so one set of clips remains.
 */
using UnityEngine;

public class sound : MonoBehaviour
{
	static GameObject soundObject;

	public AudioClip[] bigStarCatch;
	public AudioClip[] birdCatch;
	public AudioClip[] birdCollect;
	public AudioClip[] bonusActivate;
	public AudioClip[] boxCrush;
	public AudioClip[] bucketClick;
	public AudioClip[] buy;
	public AudioClip[] catCrush;
	public AudioClip[] catHappy;
	public AudioClip[] catSad;
	public AudioClip[] click;
	public AudioClip[] colaCrush;
	public AudioClip[] comix;
	public AudioClip[] conditionerCrush;
	public AudioClip[] crystalCatch;
	public AudioClip[] flowersCrush;
	public AudioClip[] go;
	public AudioClip[] houseTurn;
	// the menu's, then one a house
	public AudioClip[] levelMusic;
	public AudioClip[] lose;
	public AudioClip[] paperCatch;
	public AudioClip[] paperDestroy;
	public AudioClip[] parachute;
	public AudioClip[] plankCrush;
	public AudioClip[] plankDestroy;
	public AudioClip[] ragsSwipe;
	public AudioClip[] roofCrush;
	public AudioClip[] starEarn;
	public AudioClip[] transformatorCrush;
	public AudioClip[] tubeCrush;
	public AudioClip[] win;

	void Awake()
	{
		if(soundObject == null)
		{
			DontDestroyOnLoad(gameObject);
			soundObject = gameObject;
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
