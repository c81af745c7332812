/*
 * Stand-in for the billing plug-in. Its store never sells: a purchase does not go through, a
 * restore finds nothing, and a product's purchase count is what the record holds, which nothing
 * outside the tests adds to.
 */
using System;
using Unibill;
using Unibill.Impl;

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;

    public static void Initialise(string[] productIds) => onBillerReady?.Invoke(UnibillState.SUCCESS);

    public static int GetPurchaseCount(string productId) => PurchaseRecord.Count(productId);

    public static void initiatePurchase(string productId, string developerPayload) =>
        Console.WriteLine("billing: the purchase of " + productId + " did not go through");

    public static void restoreTransactions() => Console.WriteLine("billing: no purchases to restore");
}

namespace Unibill
{
    public enum UnibillState
    {
        SUCCESS,
    }
}

namespace Unibill.Impl
{
    internal static class PurchaseRecord
    {
        static System.Collections.Generic.Dictionary<string, int> counts = new System.Collections.Generic.Dictionary<string, int>();

        public static int Count(string productId) => counts.TryGetValue(productId, out int count) ? count : 0;
    }
}
