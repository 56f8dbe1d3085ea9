/*
 * Start caches the stats on the same object, subscribes to Unibiller's ready and purchase events,
 * then initialises it. A completed purchase whose id matches a pack adds that pack's crystals, 15
 * for the second, and saves.
 */
using UnityEngine;

public class market : MonoBehaviour
{
	public bool unibillerReady;

	string[] packs = {"jumpycat.crystals.smallpack", "jumpycat.crystals.mediumpack", "jumpycat.crystals.bigpack"};
	int[] packCrystals = {5, 15, 40};

	stats statistics;

	void Start()
	{
		statistics = GetComponent<stats>();

		Unibiller.onBillerReady += ready => unibillerReady = ready;
		Unibiller.onPurchaseComplete += id => purchaseComplete(id);
		Unibiller.Initialise();
	}

	void purchaseComplete(string id)
	{
		for(int i = 0; i < packs.Length; i++)
		{
			if(packs[i] == id)
			{
				statistics.crystalsCount += packCrystals[i];
				statistics.Save();
			}
		}
	}
}
