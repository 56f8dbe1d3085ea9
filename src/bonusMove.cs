/*
 * Moves the object each frame along a downward sine weave at (2·sin y, 2y), with y falling 0.05
 * per frame; Reset returns it to the origin.
 */
using UnityEngine;

public class bonusMove : MonoBehaviour
{
	//memory
	internal float x,y;
	Vector2 pos;

	void Start() 
	{
		x=y=0;
	}
	
	void Update() 
	{
		y -= 0.05f;
		pos.Set(Mathf.Sin (y)*2, y*2);
		transform.localPosition = pos;
	}
	
	internal void Reset()
	{
		x=y=0;
		Vector2 pos = new Vector2(0,0);
		transform.localPosition=pos;
	}
}
