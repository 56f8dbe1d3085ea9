/*
 * Keeps this object at x=0, a set distance below the cat that grows with the screen's
 * height-to-width ratio.
 */
using UnityEngine;

public class buttonsZone : MonoBehaviour 
{
	GameObject cat;
	Vector3 pos;
	
	void Start() 
	{
		cat = GameObject.Find("catBasic");
		pos = new Vector3(0,0,0);
	}
	
	void Update() 
	{
		pos.Set(0,cat.transform.position.y-(3.1698f * Screen.height / Screen.width + 0.6736f),0);
		transform.position = pos;
	}
}
