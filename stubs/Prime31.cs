// Stand-in for the Prime31 Google billing plugin. It always answers unpaid: purchaseProduct prints
// that the purchase was refused and calls nothing back. GooglePurchase carries a product id, so a
// test can hand a paid purchase to CallBAcksVideoInapps itself. Not the plugin's code.
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void purchaseProduct(string _sku)
		{
			Debug.Log("Billing: purchase of " + _sku + " refused, unpaid");
		}
	}

	public class GooglePurchase
	{
		public string productId;
	}
}
