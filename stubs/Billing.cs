// Stand-in for the store's in-app billing service: it answers unpaid. Every purchase fails unless
// a test's own call sets the answer; the product list is always ready.
using System;
using UnityEngine;

namespace Billing
{
    public enum PurchaseResult
    {
        Failed, Succeeded, Cancelled
    }

    public static class BillingService
    {
        public static PurchaseResult answer;
        public static int quantity = 1;

        public static void RequestProducts(Action<bool> onReady)
        {
            onReady(true);
        }

        public static void Purchase(string productId, Action<PurchaseResult, int> onDone)
        {
            Debug.Log("Billing: purchase " + productId + ", " + answer);
            onDone(answer, quantity);
        }
    }
}
