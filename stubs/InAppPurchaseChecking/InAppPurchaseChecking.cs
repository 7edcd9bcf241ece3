// Stand-in for the receipt-checking server: it refuses every receipt.
using System;
using UnityEngine;

public static class InAppPurchaseChecking
{
    public static void CheckReceipt(string receipt, Action ok, Action fail)
    {
        Debug.Log("InAppPurchaseChecking: receipt refused (" + receipt + ")");
        fail();
    }
}
