// Stand-in for the Unibill billing library: a store catalogue where nothing is ever bought.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
    public string Id { get; private set; }
    public string receipt { get; internal set; }
    // null until the store has answered (Unibiller.Initialise).
    public string localizedPriceString { get; internal set; }
    internal readonly string storePrice;

    internal PurchasableItem(string id, string price)
    {
        Id = id;
        storePrice = price;
    }
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;
    public static event Action<bool> onTransactionsRestored;

    // The shop's priced product.
    static readonly PurchasableItem[] catalogue =
    {
        new PurchasableItem(gConstants.BuyList[BuysEnum.buy_no_ads], "75,00 руб."),
    };
    static bool ready;

    // null until the biller is ready.
    public static PurchasableItem[] AllPurchasableItems { get { return ready ? catalogue : null; } }

    public static void Initialise()
    {
        ready = true;
        foreach (var item in catalogue) item.localizedPriceString = item.storePrice;
        Debug.Log("Unibill: ready, " + catalogue.Length + " items");
        if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
    }

    public static PurchasableItem GetPurchasableItemById(string id)
    {
        return Array.Find(catalogue, i => i.Id == id);
    }

    // Nothing is ever bought.
    public static int GetPurchaseCount(string id)
    {
        return 0;
    }

    // Test hooks: the only ways a purchase or a restore is ever reported.
    public static void RaisePurchaseComplete(string id, string receipt)
    {
        PurchasableItem item = new PurchasableItem(id, null) { receipt = receipt };
        Debug.Log("Unibill: purchase complete " + item.Id);
        if (onPurchaseComplete != null) onPurchaseComplete(item);
    }

    public static void RaiseTransactionsRestored(bool success)
    {
        Debug.Log("Unibill: transactions restored " + success);
        if (onTransactionsRestored != null) onTransactionsRestored(success);
    }
}
