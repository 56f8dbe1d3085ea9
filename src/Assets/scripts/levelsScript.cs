using UnityEngine;

public class levelsScript : MonoBehaviour {

	int clicks;
	float time;
	// Use this for initialization
	void Start () {
		clicks = 0;
		time = 6;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			clicks++;
		}
		// After 100 clicks, shown for 6 seconds of frame time, then hidden.
		if(clicks>=100)
		{
			time -= Time.deltaTime;
			if(time<=0)
			{
				gameObject.renderer.enabled = false;
			}
			else
			{
				gameObject.renderer.enabled = true;
			}
		}
	}
}
