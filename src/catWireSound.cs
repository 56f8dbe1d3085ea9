/*
 * Keeps the first instance alive across scene loads and destroys any later copy.
 */
using UnityEngine;

public class catWireSound : MonoBehaviour 
{
	static GameObject catWireSnd;
	
	void Start() 
	{
		if (catWireSnd == null)
		{
			DontDestroyOnLoad(this);
			catWireSnd = this.gameObject;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
}
