/*
 * close hides every child widget of the store panel and the star panel, finding both panels and
 * the level script by name each time it is called.
 */
using UnityEngine;

public class closeStarPanel : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}
	
	public void close()
	{
		GameObject storePanel = GameObject.Find("storePanel");
		GameObject storeStarPanel = GameObject.Find("storeStarPanel");
		level lvl = GameObject.Find("scripts").GetComponent<level>();
		
		//hide 'store' panel childs
		lvl.hideAllChildWidgets(storePanel);
		//hider star panel childs
		lvl.hideAllChildWidgets(storeStarPanel);
	}
}
