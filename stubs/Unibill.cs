// Stand-in for the billing plug-in (Unibill) and the store behind it, a billing service that is not
// rebuilt: the store answers unpaid, so every purchase fails, unless a test's own call to
// PayForTests has set it to pay. A paid purchase carries a receipt that this store issued.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unibill
{
    public class PurchasableItem
    {
        public string Id;
        public string receipt;
    }

    public class PurchaseFailedEvent { }

    public static class Unibiller
    {
        public static event Action<Impl.UnibillState> onBillerReady;
        public static event Action<PurchasableItem> onPurchaseComplete;
        public static event Action<PurchaseFailedEvent> onPurchaseFailed;

        static bool pays;
        /// <summary>Receipts issued for paid purchases, with their product ids.</summary>
        internal static Dictionary<string, string> issued = new Dictionary<string, string>();

        /// <summary>For tests only: makes the store take payment (true) or refuse it (false).</summary>
        public static void PayForTests(bool paying) { pays = paying; }

        /// <summary>The store is ready after the current frame.</summary>
        public static void Initialise(IList<PurchasableItem> items)
        {
            Engine.Later(() => onBillerReady?.Invoke(Impl.UnibillState.SUCCESS));
        }

        public static void initiatePurchase(string productId, string payload)
        {
            PurchasableItem item = new PurchasableItem { Id = productId };
            if (!pays)
            {
                onPurchaseFailed?.Invoke(new PurchaseFailedEvent());
                return;
            }
            item.receipt = Guid.NewGuid().ToString("N");
            issued[item.receipt] = productId;
            onPurchaseComplete?.Invoke(item);
        }
    }
}

namespace Unibill.Impl
{
    public enum UnibillState { SUCCESS, CRITICAL_ERROR }
}

/// <summary>
/// Stand-in for the receipt-verification service: a receipt passes once, and only when the billing
/// stand-in issued it for a paid purchase.
/// </summary>
public static class InAppPurchaseChecking
{
    public static void CheckReceipt(string receipt, Action onSuccess, Action<string> onFail)
    {
        if (receipt != null && Unibill.Unibiller.issued.Remove(receipt)) onSuccess();
        else onFail("error_wrong_hash");
    }
}
