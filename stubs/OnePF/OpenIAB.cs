// Stands in for OnePF.OpenIAB (OpenIAB for Unity).
// A plain stand-in: there is no billing, so a purchase is not paid. Nothing in the game listens for
// OpenIAB's purchase events, so the refusal is only logged.
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("OpenIAB: no billing, purchase of " + sku + " not paid");
		}
	}
}
