// Stand-in for the in-app billing plugin that sits on a store screen's object. The store cannot
// be reached here, so every purchase answers unpaid with iTunesFailed; no purchase flag is set.
using UnityEngine;

public class Billing : MonoBehaviour
{
	void PurchaseCar() { Unpaid("PurchaseCar"); }

	void PurchaseLevels() { Unpaid("PurchaseLevels"); }

	void Unpaid(string purchase)
	{
		PlayerLoop.Log("Billing " + purchase + ": store not reachable, unpaid");
		gameObject.SendMessage("iTunesFailed", SendMessageOptions.DontRequireReceiver);
	}
}
