/*
 * Runs in-app purchases of five lives packs through OpenIAB, checks each purchase with the
 * HeroicLabs server, and adds the bought lives and fame tokens to GameData. Enabling the component
 * attaches its handlers to the OpenIABEventManager events and starts billing. The
 * billing-supported event then queries the inventory, and any packs found there are consumed. A
 * buy method sets the static processing_payment flag and starts a purchase. The purchase handler
 * sends the token for server verification, and a verified purchase is consumed, granted and marks
 * the account VIP.
 */
using UnityEngine;
using UnityEngine.Analytics;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using OnePF;
using GameUp;

public class IAP : MonoBehaviour
{
    /// <summary>
    /// Being static, it can be read through the class without a reference to this component. Each
    /// buy method sets it to true, and the purchase-failed, consume and purchase-succeeded handlers
    /// set it back to false.
    /// </summary>
    static public bool processing_payment = false;

    private void OnEnable()
    {
        // Subscribe to billing events
        OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
        // Billing is started only after every handler is attached, so the events raised from init
        // reach them.
        OpenIAB.init();
    }

    /// <summary>
    /// Detaches the same eleven handlers that OnEnable attaches. The two lists must stay in step,
    /// or a disabled or destroyed component would keep receiving billing events.
    /// </summary>
    private void OnDisable()
    {
        // Unsubscribe to avoid memory leaks when activity destroys
        OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
    }

    bool VerifyDeveloperPayload(string developerPayload)
    {
        return true;
    }

    void OnBillingSupported()
    {
        print("Billing is supported");
        // These SKU strings must match, character for character, the ones used in the inventory
        // checks, the buy methods and the purchase switch.
        OpenIAB.queryInventory(new string[] { 
            "5_lives_1200ft",
            "12_lives_2400ft",
            "50_lives_10000ft",
            "150_lives_25000ft",
            "500_lives_1000000ft" });
    }

    void OnBillingNotSupported(string error)
    {
        print("Billing not supported: " + error);
    }

    /// <summary>
    /// Looks up each of the five SKUs in the returned inventory and consumes any pack that is found
    /// and passes the payload check, so it can be bought again. No lives are granted on this path,
    /// and OnConsumePurchaseSucceeded runs when each consume finishes.
    /// </summary>
    void OnQueryInventorySucceeded(Inventory inventory)
    {
        print("Query inventory succeeded: " + inventory);

        Purchase purchase_5_lives = inventory.GetPurchase("5_lives_1200ft");
        if ((purchase_5_lives != null) && VerifyDeveloperPayload (purchase_5_lives.DeveloperPayload)) 
        {
            OpenIAB.consumeProduct(inventory.GetPurchase("5_lives_1200ft"));
        }

        Purchase purchase_12_lives = inventory.GetPurchase("12_lives_2400ft");
        if ((purchase_12_lives != null) && VerifyDeveloperPayload (purchase_12_lives.DeveloperPayload)) 
        {
            OpenIAB.consumeProduct(inventory.GetPurchase("12_lives_2400ft"));
        }

        Purchase purchase_50_lives = inventory.GetPurchase("50_lives_10000ft");
        if ((purchase_50_lives != null) && VerifyDeveloperPayload (purchase_50_lives.DeveloperPayload)) 
        {
            OpenIAB.consumeProduct(inventory.GetPurchase("50_lives_10000ft"));
        }


        Purchase purchase_150_lives = inventory.GetPurchase("150_lives_25000ft");
        if ((purchase_150_lives != null) && VerifyDeveloperPayload (purchase_150_lives.DeveloperPayload)) 
        {
            OpenIAB.consumeProduct(inventory.GetPurchase("150_lives_25000ft"));
        }


        Purchase purchase_500_lives = inventory.GetPurchase("500_lives_1000000ft");
        if ((purchase_500_lives != null) && VerifyDeveloperPayload (purchase_500_lives.DeveloperPayload)) 
        {
            OpenIAB.consumeProduct(inventory.GetPurchase("500_lives_1000000ft"));
        }
    }

    void OnQueryInventoryFailed(string error)
    {
        print("Query inventory failed: " + error);
    }

    /// <summary>
    /// Passes an empty developer payload. The outcome arrives later through OnPurchaseSucceded or
    /// OnPurchaseFailed, not as a return value; the other four buy methods work the same way for
    /// their own SKUs.
    /// </summary>
    public void buy5lives()
    {
        processing_payment = true;
        OpenIAB.purchaseProduct("5_lives_1200ft", string.Empty);
    }

    public void buy12lives()
    {
        processing_payment = true;
        OpenIAB.purchaseProduct("12_lives_2400ft", string.Empty);
    }

    public void buy50lives()
    {
        processing_payment = true;
        OpenIAB.purchaseProduct("50_lives_10000ft", string.Empty);
    }

    public void buy150lives()
    {
        processing_payment = true;
        OpenIAB.purchaseProduct("150_lives_25000ft", string.Empty);
    }

    public void buy500lives()
    {
        processing_payment = true;
        OpenIAB.purchaseProduct("500_lives_1000000ft", string.Empty);
    }

    /// <summary>
    /// This handler only starts verification. Each case sends the purchase token with its own
    /// server product id, iap1 to iap5, and returns at once. Consuming and granting happen later in
    /// the success callback, and only if the server accepts the token. An unknown SKU is logged and
    /// nothing is granted.
    /// </summary>
    void OnPurchaseSucceded(Purchase purchase)
    {
        print("Purchase succeded: " + purchase.Sku + "; Payload: " + purchase.DeveloperPayload);

        if(!VerifyDeveloperPayload(purchase.DeveloperPayload))
            return;

        switch (purchase.Sku)
        {
            case "5_lives_1200ft":
                // Example: a 5_lives_1200ft purchase is checked as product iap1. If it is
                // verified, the purchase is consumed, givePlayerFiveLives adds 5 lives and 1200
                // fame tokens, and the account becomes VIP. If verification fails, nothing is
                // consumed or granted here.
                HeroicLabs.session.PurchaseVerifyGoogleProduct(purchase.Token, "iap1", (PurchaseVerification success) =>
                {
                    OpenIAB.consumeProduct(purchase);
                    givePlayerFiveLives();
                    GameData.account = "VIP";
                }, (int status, string reason) =>
                {
                    // Status 500 and above is logged as an error and lower codes as a warning, so
                    // 503 becomes an error and 404 a warning. Every server error callback in this
                    // class uses the same split.
                    if (status >= 500)
                    {
                        Debug.LogError(status + ": " + reason);
                    }
                    else
                    {
                        Debug.LogWarning(status + ": " + reason);
                    }
                });
                break;

            case "12_lives_2400ft":
                // Same flow as the iap1 case, for the 12-lives pack.
                HeroicLabs.session.PurchaseVerifyGoogleProduct(purchase.Token, "iap2", (PurchaseVerification success) =>
                {
                    OpenIAB.consumeProduct(purchase);
                    givePlayer12Lives();
                    GameData.account = "VIP";
                }, (int status, string reason) =>
                {
                    if (status >= 500)
                    {
                        Debug.LogError(status + ": " + reason);
                    }
                    else
                    {
                        Debug.LogWarning(status + ": " + reason);
                    }
                });
                break;

            case "50_lives_10000ft":
                HeroicLabs.session.PurchaseVerifyGoogleProduct(purchase.Token, "iap3", (PurchaseVerification success) =>
                {
                    OpenIAB.consumeProduct(purchase);
                    givePlayer50Lives();
                    GameData.account = "VIP";
                }, (int status, string reason) =>
                {
                    if (status >= 500)
                    {
                        Debug.LogError(status + ": " + reason);
                    }
                    else
                    {
                        Debug.LogWarning(status + ": " + reason);
                    }
                });
                break;

            case "150_lives_25000ft":
                HeroicLabs.session.PurchaseVerifyGoogleProduct(purchase.Token, "iap4", (PurchaseVerification success) =>
                {
                    OpenIAB.consumeProduct(purchase);
                    givePlayer150Lives();
                    GameData.account = "VIP";
                }, (int status, string reason) =>
                {
                    if (status >= 500)
                    {
                        Debug.LogError(status + ": " + reason);
                    }
                    else
                    {
                        Debug.LogWarning(status + ": " + reason);
                    }
                });
                break;

            // The largest pack is checked as product iap5, and a verified purchase grants 500
            // lives and 1000000 fame tokens.
            case "500_lives_1000000ft":
                HeroicLabs.session.PurchaseVerifyGoogleProduct(purchase.Token, "iap5", (PurchaseVerification success) =>
                {
                    OpenIAB.consumeProduct(purchase);
                    givePlayer500Lives();
                    GameData.account = "VIP";
                }, (int status, string reason) =>
                {
                    if (status >= 500)
                    {
                        Debug.LogError(status + ": " + reason);
                    }
                    else
                    {
                        Debug.LogWarning(status + ": " + reason);
                    }
                });
                break;

            default:
                Debug.LogWarning("Unknown SKU: " + purchase.Sku);
                break;
        }
            
        // This line is reached as soon as the verification request has been sent, before its
        // callbacks run.
        processing_payment = false;
    }

    /// <summary>
    /// errorCode is not used; only the message is logged before the flag is cleared.
    /// </summary>
    void OnPurchaseFailed(int errorCode, string error)
    {
        print("Purchase failed: " + error);
        processing_payment = false;
    }

    /// <summary>
    /// Runs for consumes started by the inventory query as well as for those started after a
    /// verified purchase.
    /// </summary>
    void OnConsumePurchaseSucceeded(Purchase purchase)
    {
        print("Consume purchase succeded: " + purchase.ToString());
        processing_payment = false;
    }

    void OnConsumePurchaseFailed(string error)
    {
        print("Consume purchase failed: " + error);
        processing_payment = false;
    }

    /// <summary>
    /// Restore events are only logged; nothing is granted or consumed for a restored SKU.
    /// </summary>
    void OnTransactionRestored(string sku)
    {
        print("Transaction restored: " + sku);
    }

    void OnRestoreSucceeded()
    {
        print("Transactions restored successfully");
    }

    void OnRestoreFailed(string error)
    {
        print("Transaction restore failed: " + error);
        
    }

    /// <summary>
    /// Adds the lives and tokens to GameData first, then fetches the gamer profile from the
    /// HeroicLabs session. A Buying Lives analytics event is sent only in the success callback,
    /// with the player's nickname inside the event key and a null value. If the fetch fails it is
    /// only logged, and the lives and tokens already added stay. The other four givePlayer methods
    /// follow this pattern with their own amounts.
    /// </summary>
    public void givePlayerFiveLives() 
    {
        GameData.lives += 5;
        GameData.fame_tokens += 1200;

        HeroicLabs.session.Gamer((Gamer success) =>
        {
            // Tell Unity Analytics that player is making a purchase
            Analytics.CustomEvent("Buying Lives", new Dictionary<string, object>
            {
                { "Player " + GameData.nickname + " bought 5 lives pack.", null }
            });
        }, (int status, string reason) =>
        {
            if (status >= 500)
            {
                Debug.LogError(status + ": " + reason);
            }
            else
            {
                Debug.LogWarning(status + ": " + reason);
            }
        });
    }

    /// <summary>
    /// Adds 12 lives and 2400 fame tokens; the iap2 success callback calls it.
    /// </summary>
    public void givePlayer12Lives() 
    {
        GameData.lives += 12;
        GameData.fame_tokens += 2400;

        HeroicLabs.session.Gamer((Gamer success) =>
        {
            // Tell Unity Analytics that player is making a purchase
            Analytics.CustomEvent("Buying Lives", new Dictionary<string, object>
            {
                { "Player " + GameData.nickname + " bought 12 lives pack.", null }
            });
        }, (int status, string reason) =>
        {
            if (status >= 500)
            {
                Debug.LogError(status + ": " + reason);
            }
            else
            {
                Debug.LogWarning(status + ": " + reason);
            }
        });
    }

    /// <summary>
    /// Adds 50 lives and 10000 fame tokens; the iap3 success callback calls it.
    /// </summary>
    public void givePlayer50Lives() 
    {
        GameData.lives += 50;
        GameData.fame_tokens += 10000;

        HeroicLabs.session.Gamer((Gamer success) =>
        {
            // Tell Unity Analytics that player is making a purchase
            Analytics.CustomEvent("Buying Lives", new Dictionary<string, object>
            {
                { "Player " + GameData.nickname + " bought 50 lives pack.", null }
            });
        }, (int status, string reason) =>
        {
            if (status >= 500)
            {
                Debug.LogError(status + ": " + reason);
            }
            else
            {
                Debug.LogWarning(status + ": " + reason);
            }
        });
    }

    /// <summary>
    /// Adds 150 lives and 25000 fame tokens; the iap4 success callback calls it.
    /// </summary>
    public void givePlayer150Lives()
    {
        GameData.lives += 150;
        GameData.fame_tokens += 25000;

        HeroicLabs.session.Gamer((Gamer success) =>
        {
            // Tell Unity Analytics that player is making a purchase
            Analytics.CustomEvent("Buying Lives", new Dictionary<string, object>
            {
                { "Player " + GameData.nickname + " bought 150 lives pack.", null }
            });
        }, (int status, string reason) =>
        {
            if (status >= 500)
            {
                Debug.LogError(status + ": " + reason);
            }
            else
            {
                Debug.LogWarning(status + ": " + reason);
            }
        });
    }

    /// <summary>
    /// Adds 500 lives and 1000000 fame tokens; the iap5 success callback calls it.
    /// </summary>
    public void givePlayer500Lives()
    {
        GameData.lives += 500;
        GameData.fame_tokens += 1000000;

        HeroicLabs.session.Gamer((Gamer success) =>
        {
            // Tell Unity Analytics that player is making a purchase
            Analytics.CustomEvent("Buying Lives", new Dictionary<string, object>
            {
                { "Player " + GameData.nickname + " bought 500 lives pack.", null }
            });
        }, (int status, string reason) =>
        {
            if (status >= 500)
            {
                Debug.LogError(status + ": " + reason);
            }
            else
            {
                Debug.LogWarning(status + ": " + reason);
            }
        });
    }
}
