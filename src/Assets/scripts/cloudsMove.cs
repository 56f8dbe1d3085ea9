/*
 * Keeps the five tagged background clouds drifting by looping their move animations, starting each
 * at a different point and restarting finished ones at a random speed.
 */
using UnityEngine;

public class cloudsMove : MonoBehaviour {
	
	private GameObject[] clouds;
	private int i;
	private int j;
	private int k;
	
	void Start () {
		
		clouds = GameObject.FindGameObjectsWithTag("Cloud");
		GameObject[] cloudss = new GameObject[clouds.Length];
		
		// Reorders the found clouds by their cloudNImage names so index i matches the clip
		// cloudiMove; a name that is not found leaves a null slot.
		for(i=0; i < cloudss.Length; i++) {
			for(j=0; j < cloudss.Length; j++) {
				if(clouds[j].name == "cloud" + i + "Image") {
					cloudss[i] = clouds[j];
					
					break;
				}
			}
		}
		
		clouds = cloudss;
		
		clouds[0].animation["cloud0Move"].time = 495f / 50f;
		clouds[1].animation["cloud1Move"].time = 335f / 50f;
		clouds[2].animation["cloud2Move"].time = 5.46667f;
		clouds[3].animation["cloud3Move"].time = 14.3333f;
		clouds[4].animation["cloud4Move"].time = 6.53333f;
		
		for(i=0; i < clouds.Length; i++) {
			clouds[i].animation.Play("cloud" + i + "Move");
		}
	}
	
	void Update () {
		for(i=0; i < clouds.Length; i++) {
			if(!clouds[i].animation.isPlaying) {
				clouds[i].animation.Play("cloud" + i + "Move");
				
				clouds[i].animation["cloud" + i + "Move"].speed = Random.Range(0.5f, 0.7f);
			}
		}
	}
}
