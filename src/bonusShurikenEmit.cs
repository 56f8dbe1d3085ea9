/*
 * Every interval seconds, moves the shared bonusShuriken particle system to this object and emits
 * 15 particles, which leaves a trail along its path.
 */
using UnityEngine;

public class bonusShurikenEmit : MonoBehaviour 
{
	private GameObject bonusShuriken;
	public float interval;
	float currentInterval;
	
	void Awake()
	{
		currentInterval = interval = 0.05f;
		bonusShuriken = GameObject.Find ("bonusShuriken");
	}
	// Update is called once per frame
	void Update () 
	{
		currentInterval -= Time.deltaTime;
		if (currentInterval<=0)
		{
			bonusShuriken.transform.position = this.transform.position;
			bonusShuriken.particleSystem.Emit(15);
			currentInterval = interval;
		}
	}
}
