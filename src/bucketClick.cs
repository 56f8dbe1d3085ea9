/*
 * Detects a tap on the bucket while the level is running. The pointer is tested against an
 * enlarged collider, and a hit sets click, switches collision to the parent object and plays a tap
 * sound.
 */
using UnityEngine;

public class bucketClick : MonoBehaviour 
{
	stats statistics;
	
	GameObject cameraUI;
	public bool click;
	Vector3 mouseWorldPos;
	Vector2 clickPos;
	Vector2 newSize, prevSize;
	
	level lvl;
	
	// Use this for initialization
	void Awake() 
	{
		click = false;
		cameraUI = GameObject.Find("cameraUI");
		statistics = GameObject.Find("scripts").GetComponent<stats>();
		prevSize.Set(collider2D.bounds.size.x,collider2D.bounds.size.y);
		newSize.Set(6,6);
		lvl = GameObject.Find("scripts").GetComponent<level>();
	}
	
	void Update() 
	{
		// click is not cleared in this script, so each bucket registers one tap.
		if ( Input.GetMouseButton(0) && !click && !lvl.crushed && !lvl.finish && !lvl.pause)
		{
			//allow to tap bucket only if bucket is higher than buttons zone OR
			//haven't done any tap to bucket
			if(collider2D.bounds.min.y > lvl.buttonZone.transform.position.y || lvl.statistics.tappedToBucket<1)
			{
				mouseWorldPos = cameraUI.camera.ScreenToWorldPoint(Input.mousePosition);
				clickPos.Set(mouseWorldPos.x,mouseWorldPos.y);
				
				// The box is widened to 6×6 only for the overlap test and then set back to its
				// Awake size, so taps near the bucket still count.
				GetComponent<BoxCollider2D>().size=newSize;
				
				if(gameObject.collider2D == Physics2D.OverlapPoint(clickPos))
				{
					click = true;
					
					gameObject.collider2D.enabled = false;
					transform.parent.collider2D.enabled = true;
					
					lvl.sfx.audio.PlayOneShot(lvl.clip.bucketClick[Random.Range(0,lvl.clip.bucketClick.Length)]);
				}
				
				GetComponent<BoxCollider2D>().size=prevSize;
			}
		}
	}
}
