// Stand-in for the in-app billing plugin. It answers unpaid: a purchase fails and the purchase
// list is empty, unless a test's own call has recorded a purchase. No key is made or checked.
using System.Collections.Generic;
using UnityEngine;

public class INABPurchase
{
    public enum PurchaseState { PURCHASED, REFUNDED }
    public string sku;
    public PurchaseState purchaseState;
}

public class INABResult { }

public class INABSkuDetail { }

public static class INABSListener
{
    public static event System.Action<INABPurchase> consumePurchaseEvent;
    public static event System.Action<INABResult> consumePurchaseFailEvent;
    public static event System.Action<INABPurchase> getBuyIntentEvent;
    public static event System.Action<INABResult> getBuyIntentFailEvent;
    public static event System.Action<List<INABPurchase>> getPurchasesEvent;
    public static event System.Action<INABResult> getPurchasesFailEvent;

    internal static void Consumed(INABPurchase p) { if (consumePurchaseEvent != null) consumePurchaseEvent(p); }
    internal static void BuyIntent(INABPurchase p) { if (getBuyIntentEvent != null) getBuyIntentEvent(p); }
    internal static void BuyFailed(INABResult r) { if (getBuyIntentFailEvent != null) getBuyIntentFailEvent(r); }
    internal static void Purchases(List<INABPurchase> l) { if (getPurchasesEvent != null) getPurchasesEvent(l); }
}

public static class INABManager
{
    static List<INABPurchase> purchases = new List<INABPurchase>();

    public static void initialize(string publicKey) { Debug.Log("[billing] initialized"); }

    public static void buyProduct(string sku)
    {
        INABPurchase p = purchases.Find(x => x.sku == sku);
        if (p == null)
        {
            Debug.Log("[billing] " + sku + ": not paid");
            INABSListener.BuyFailed(new INABResult());
        }
        else INABSListener.BuyIntent(p);
    }

    public static void getPurchases()
    {
        Debug.Log("[billing] purchases: " + purchases.Count);
        INABSListener.Purchases(new List<INABPurchase>(purchases));
    }

    public static void consumePurchase(INABPurchase p)
    {
        purchases.Remove(p);
        INABSListener.Consumed(p);
    }

    /// <summary>For tests only: records a purchase for the store to report.</summary>
    public static void RecordPurchase(string sku, INABPurchase.PurchaseState state)
    {
        purchases.Add(new INABPurchase { sku = sku, purchaseState = state });
    }
}
