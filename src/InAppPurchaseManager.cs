using UnityEngine;

/// <summary>
/// The store's product ids; allSkus[6] unlocks all buses.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour {
	public static string[] allSkus = {
		"com.example.bussimulator2017.cash_10000",
		"com.example.bussimulator2017.cash_25000",
		"com.example.bussimulator2017.cash_50000",
		"com.example.bussimulator2017.cash_100000",
		"com.example.bussimulator2017.removeads",
		"com.example.bussimulator2017.alllevels",
		"com.example.bussimulator2017.allbuses"
	};
}
