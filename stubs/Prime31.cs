// Stand-in for Prime31's Google Play billing plug-in (Prime31: GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo, Utils). There is no store here: it answers unpaid. Nothing is
// owned and every purchase fails, unless a test's own call to MarkBoughtForTest says otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString () { return "GooglePurchase " + productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString () { return "GoogleSkuInfo " + productId; }
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void PurchaseSucceeded (GooglePurchase p) { purchaseSucceededEvent?.Invoke (p); }
		internal static void PurchaseFailed (string error, int code) { purchaseFailedEvent?.Invoke (error, code); }
		internal static void InventorySucceeded (List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke (p, s); }

		internal static void Clear ()
		{
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
		}
	}

	public static class GoogleIAB
	{
		static string publicKey;
		static readonly HashSet<string> bought = new HashSet<string> ();

		public static void init (string key) { publicKey = key; }

		// Answers at once with the products owned among skus, and a GoogleSkuInfo per sku.
		public static void queryInventory (string[] skus)
		{
			GoogleIABManager.InventorySucceeded (
				skus.Where (bought.Contains).Select (s => new GooglePurchase { productId = s }).ToList (),
				skus.Select (s => new GoogleSkuInfo { productId = s }).ToList ());
		}

		public static void purchaseProduct (string sku)
		{
			if (bought.Contains (sku))
				GoogleIABManager.PurchaseSucceeded (new GooglePurchase { productId = sku });
			else
				GoogleIABManager.PurchaseFailed ("no store here: " + sku + " was not bought", 6);
		}

		/// <summary>For a test's own use only: the store answers that the product is bought.</summary>
		public static void MarkBoughtForTest (string sku) { bought.Add (sku); }

		internal static void Reset ()
		{
			publicKey = null;
			bought.Clear ();
			GoogleIABManager.Clear ();
		}
	}

	public static class Utils
	{
		public static void logObject (object obj)
		{
			IEnumerable items = obj as IEnumerable;
			Debug.Log (items == null ? obj : "[" + string.Join (", ", items.Cast<object> ()) + "]");
		}
	}
}
