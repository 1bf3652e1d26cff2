/*
 * A single row in the coin shop. Its purchase handler plays a rewarded video for the video-reward
 * product, or shows a wait toast and starts a consumable purchase for managed products.
 */
using UnityEngine;

public class UIMoreCoinItem: MonoBehaviour {
    public ProductItem productItem;
    public UILabel nameLbl;
    public UILabel priceLbl;

    public void OnPurchase() {
        // The video-reward product returns here and is never sent to the purchase flow below.
        if(productItem.productIdentifier == "com.galralor.emojifind.videoreward") {
            if (AdsManager.HasRewardedVideo()) {
                AdsManager.ShowRewardedVideo();
            } else {
                UIGenericDialog.ShowDialog("Offer not available", "Please try again later.", "Ok");
            }
            return;
        }


        if(productItem.managed) {
            NGUITools.FindInParents<UIMoreCoins>(this.gameObject).ShowToast();
            IAPManager.PurchaseConsumable(productItem.productIdentifier);
        }
    }
}
