// Stand-in for the Unibill in-app purchase SDK. No store is reached: every purchase is refused
// as unpaid, unless a test's own call sets acceptPurchases.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Unibill {

	public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

	public class PurchasableItem {
		public string Id;
		public string LocalId;
		public string name;
	}

	public class PurchaseFailedEvent {
		public PurchasableItem PurchasedItem;
		public string Reason;
	}

	public static class Unibiller {
		public static Action<UnibillState> onBillerReady;
		public static Action<bool> onTransactionsRestored;
		public static Action<PurchaseFailedEvent> onPurchaseFailed;
		public static Action<PurchasableItem> onPurchaseComplete;
		public static Action<PurchasableItem> onPurchaseRefunded;
		public static PurchasableItem[] AllPurchasableItems;
		public static bool acceptPurchases;
		static Dictionary<string, int> sPurchaseCounts = new Dictionary<string, int>();

		public static void Initialise () {
			AllPurchasableItems = JsonSerializer.Deserialize<PurchasableItem[]>(Resources.Load<TextAsset>("unibillInventory.json").text,
				new JsonSerializerOptions { IncludeFields = true });
			// Readiness is always SUCCESS here; Unibill reports SUCCESS_WITH_ERRORS or
			// CRITICAL_ERROR when its setup meets errors.
			if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
		}

		public static void initiatePurchase (PurchasableItem item) {
			if (!acceptPurchases) {
				if (onPurchaseFailed != null) onPurchaseFailed(new PurchaseFailedEvent { PurchasedItem = item, Reason = "Unpaid: no store here." });
				return;
			}
			// Counts live only in memory here, so a restart forgets them, unlike Unibill, which
			// keeps purchase history between launches.
			sPurchaseCounts[item.Id] = GetPurchaseCount(item) + 1;
			if (onPurchaseComplete != null) onPurchaseComplete(item);
		}

		public static int GetPurchaseCount (PurchasableItem item) {
			return sPurchaseCounts.ContainsKey(item.Id) ? sPurchaseCounts[item.Id] : 0;
		}
	}
}
