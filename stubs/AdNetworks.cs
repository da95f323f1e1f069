// Stand-in for the ad networks' SDKs (Google Mobile Ads, InMobi): no ad is served; each ad says when it loads or shows, and a rewarded one reports its reward as if watched.
using System;
using UnityEngine;

namespace AdNetworks
{
	public class AdUnit
	{
		readonly string name;
		public Action onRewarded;

		public AdUnit(string name) { this.name = name; }

		public void Load() => Debug.Log("ad network loads " + name);

		public void Show()
		{
			Debug.Log("ad network shows " + name);
			onRewarded?.Invoke();
		}
	}
}
