/*
 * Turns billing callbacks into events. Prepare records whether the product list is ready and
 * raises OnProductListReady. PurchaseConsumable raises exactly one event per answer: success,
 * cancel, or failure for any other result. The success event carries the product id and the
 * quantity the service returned.
 */
using System;
using Billing;

public static class IAPManager
{
    public static event Action<bool> OnProductListReady;
    public static event Action<ProductTransaction> OnPurchaseSuccessful;
    public static event Action OnPurchaseFailed;
    public static event Action OnPurchaseCancelled;

    public static bool isProductListReady;

    public static void Prepare()
    {
        BillingService.RequestProducts(isReady =>
        {
            isProductListReady = isReady;
            OnProductListReady?.Invoke(isReady);
        });
    }

    public static void PurchaseConsumable(string productIdentifier)
    {
        BillingService.Purchase(productIdentifier, (result, qty) =>
        {
            if (result == PurchaseResult.Succeeded)
                OnPurchaseSuccessful?.Invoke(new ProductTransaction { productIdentifier = productIdentifier, qty = qty });
            else if (result == PurchaseResult.Cancelled)
                OnPurchaseCancelled?.Invoke();
            else
                OnPurchaseFailed?.Invoke();
        });
    }
}
