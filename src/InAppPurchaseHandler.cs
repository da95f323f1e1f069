using UnityEngine;
using Billing;

public class InAppPurchaseHandler : MonoBehaviour
{
	public static InAppPurchaseHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	// Ads are unlocked only when the store answers that the product is paid.
	public void BuyNoAds()
	{
		if (Store.Buy("no_ads"))
		{
			PlayerPrefs.SetInt("ADSUNLOCK", 1);
			PlayerPrefs.Save();
		}
	}
}
