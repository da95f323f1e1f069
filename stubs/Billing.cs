// Stand-in for the app store's billing service: nothing can be bought here, so every product answers unpaid unless a test marks it paid.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
	public static class Store
	{
		static readonly HashSet<string> paid = new HashSet<string>();

		// Answers whether the product is paid for.
		public static bool Buy(string productId)
		{
			Debug.Log("store: " + productId + (paid.Contains(productId) ? " paid" : " unpaid"));
			return paid.Contains(productId);
		}

		// Only the tests reach this.
		internal static void SetPaid(string productId, bool isPaid)
		{
			if (isPaid) paid.Add(productId); else paid.Remove(productId);
		}
	}
}
