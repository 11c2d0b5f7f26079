// Stand-in for the billing services (Purchaser, GoogleIAB, InAppPurchaseManager): no store.
// Every purchase answers unpaid: it logs that it did not go through, and nothing unlocks.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	void Awake()
	{
		Instance = this;
	}

	public void BuyProductID(int productIndex) { Debug.Log("Billing: purchase of product " + productIndex + " did not go through"); }
}

public static class GoogleIAB
{
	public static void purchaseProduct(string sku) { Debug.Log("Billing: purchase of " + sku + " did not go through"); }
}

public static class InAppPurchaseManager
{
	public static string[] allSkus = { "unlock_levels", "unlock_balls", "unlock_all", "coins_1000", "coins_2500", "coins_5000", "coins_10000", "remove_ads", "promo_pack" };
}
