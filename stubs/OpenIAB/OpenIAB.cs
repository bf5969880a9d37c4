// Stands in for the OpenIAB billing plug-in (OnePF): an in-process store that answers unpaid.
// OpenIAB.paid makes purchases paid: only a test's own call sets it (tests/PaidStart.cs); nothing in the game, the host
// or a setting does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
    public class OpenIAB
    {
        public static bool paid;

        // Tokens of every paid purchase; the online service's purchase check accepts only these.
        internal static readonly HashSet<string> tokens = new HashSet<string>();
        static readonly List<Purchase> owned = new List<Purchase>();

        public static void init() => OpenIABEventManager.RaiseBillingSupported();

        /// <summary>
        /// The inventory holds only purchases made since this process started, because owned lives
        /// in memory, and the SKUs are matched case-sensitively; the real plug-in asks the device's
        /// store, which keeps unconsumed purchases across restarts.
        /// </summary>
        public static void queryInventory(string[] skus) =>
            OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory(owned.Where(p => skus.Contains(p.Sku)).ToList()));

        public static void purchaseProduct(string sku, string payload)
        {
            if (!paid)
            {
                OpenIABEventManager.RaisePurchaseFailed(1, "Payment not made");
                return;
            }
            Purchase purchase = new Purchase(sku, payload, Guid.NewGuid().ToString("N"));
            tokens.Add(purchase.Token);
            owned.Add(purchase);
            OpenIABEventManager.RaisePurchaseSucceeded(purchase);
        }

        public static void consumeProduct(Purchase purchase)
        {
            if (owned.Remove(purchase))
                OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
            else
                OpenIABEventManager.RaiseConsumePurchaseFailed("Item not owned");
        }
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<string> transactionRestoredEvent;
        public static event Action restoreSucceededEvent;
        public static event Action<string> restoreFailedEvent;

        internal static void RaiseBillingSupported() => billingSupportedEvent?.Invoke();
        internal static void RaiseQueryInventorySucceeded(Inventory inventory) => queryInventorySucceededEvent?.Invoke(inventory);
        internal static void RaisePurchaseSucceeded(Purchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
        internal static void RaisePurchaseFailed(int code, string error) => purchaseFailedEvent?.Invoke(code, error);
        internal static void RaiseConsumePurchaseSucceeded(Purchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
        internal static void RaiseConsumePurchaseFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
    }

    public class Inventory
    {
        readonly List<Purchase> purchases;

        internal Inventory(List<Purchase> purchases)
        {
            this.purchases = purchases;
        }

        public Purchase GetPurchase(string sku) => purchases.FirstOrDefault(p => p.Sku == sku);
        public override string ToString() => "{purchases: [" + string.Join(", ", purchases) + "]}";
    }

    public class Purchase
    {
        public string Sku { get; }
        public string DeveloperPayload { get; }
        public string Token { get; }

        internal Purchase(string sku, string payload, string token)
        {
            Sku = sku;
            DeveloperPayload = payload;
            Token = token;
        }

        public override string ToString() => "{sku: " + Sku + ", token: " + Token + "}";
    }
}
