/*
 * Lists the enabled products in the coin shop and credits coins when a purchase or a rewarded
 * video completes. Awake subscribes the static crediting handlers, while Show and Hide add and
 * remove the instance handlers that refresh the list, show dialogs and clear the wait toast. Each
 * Show adds those instance handlers again, so Show and Hide calls should pair to avoid duplicate
 * subscriptions. Every coin change goes through Coin.SetCount, then a COIN_UPDATED event and an
 * analytics business event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMoreCoins : UIList, IWindow {

    void Awake() {
        // Hide does not remove these handlers, so coins are still credited for purchases or videos
        // that finish after the window closes.
        IAPManager.OnPurchaseSuccessful += OnPurchaseSuccessful;

        AdsManager.OnDidCompleteRewardedVideo += OnDidCompleteRewardedVideo;
    }

    [ContextMenu("Show")]
    public void Show() {
        this.gameObject.SetActive(true);

        IAPManager.OnProductListReady += OnProductListReady;
        IAPManager.OnPurchaseSuccessful += OnPurchaseSuccessfulHideToast;
        IAPManager.OnPurchaseFailed += OnPurchaseFailed;
        IAPManager.OnPurchaseCancelled += OnPurchaseCancelled;

        // Init still runs right away with the products enabled now; OnProductListReady rebuilds
        // the list once the product list arrives.
        if(!IAPManager.isProductListReady) {
            IAPManager.Prepare();
        }

        Init();

        GetComponent<UITransition>().Show();
    }

    public void Hide() {
        IAPManager.OnProductListReady -= OnProductListReady;
        IAPManager.OnPurchaseSuccessful -= OnPurchaseSuccessfulHideToast;
        IAPManager.OnPurchaseFailed -= OnPurchaseFailed;
        IAPManager.OnPurchaseCancelled -= OnPurchaseCancelled;

        GetComponent<UITransition>().Hide();
    }
   
    public bool Shown {
        get {
            return GetComponent<UITransition>().Shown;
        }
    }

    /// <summary>
    /// Filters ProductItem.Objects down to enabled entries, keeping their order, and hands them to
    /// MakeList to build the rows.
    /// </summary>
    private void Init() {
        List<ProductItem> productItems = new List<ProductItem>();
        ProductItem.Objects.ForEach(delegate(ProductItem x) {
            if(x.enable) {
                productItems.Add(x);
            }
        });

        MakeList(productItems);
    }

    /// <summary>
    /// Binds one row to its product and fills both labels; the row is renamed to its index, so
    /// index 2 is named "2".
    /// </summary>
    override public void MakeItem(GameObject itemGo, object dataObj, int index) {
        ProductItem item = dataObj as ProductItem;

        UIMoreCoinItem uiItem = itemGo.GetComponent<UIMoreCoinItem>();
        uiItem.name = index.ToString();
        uiItem.productItem = item;
        uiItem.nameLbl.text = item.productName;
        uiItem.priceLbl.text = item.priceStr;
    }

    public void OnProductListReady(bool isReady) {
        if(isReady) {
            Init();
        }
        else {
            ShowIAPNotAvailable();
        }
    }

    static public void OnPurchaseSuccessful(ProductTransaction t) {
        ProductItem productItem = ProductItem.Objects.Find(delegate(ProductItem x) {
            return (x.productIdentifier == t.productIdentifier);
        });

        if(productItem != null) {
            // The coins granted scale with quantity, so vol 100 and qty 2 add 200.
            int v = productItem.vol * t.qty;
            Coin.SetCount(Coin.GetCount() + v);
            LeanTween.dispatchEvent((int)Ins.EventID.COIN_UPDATED);

            UIGenericDialog.ShowDialog("Purchase successful",
                                       "Thank you. Your purchase was successful.",
                                       "Great!");

            AppManager.SetPaidUser();//think as paid user if it supports devloper's works


            // The last dot-separated segment of the identifier becomes the analytics product id,
            // so "a.b.coins100" gives "coins100". The price is reported in cents, so 0.99 becomes
            // 99.
            string[] arr = t.productIdentifier.Split(new string[]{"."}, StringSplitOptions.RemoveEmptyEntries);
            string shopProductId = arr[arr.Length - 1];
            GAUtils.NewBusinessEvent(string.Format("{0}:{1}", Settings.EventMonetize, shopProductId), "USD", Mathf.RoundToInt(productItem.priceVal * 100f));
        }
        else {
            Debug.LogError("Can not find product: " + t.productIdentifier);
        }
    }

    public void OnPurchaseSuccessfulHideToast(ProductTransaction t) {
        HideToast();
    }

    public void OnPurchaseFailed() {
        // The failure dialog appears only while the window is active, but the toast is hidden
        // either way.
        if(this.gameObject.activeSelf) {
            UIGenericDialog.ShowDialog("Purchase failed",
                                       "Please check your internet connection or try again later.",
                                       "Ok");
        }
        HideToast();
    }

    public void OnPurchaseCancelled() {
        HideToast();
    }

    /// <summary>
    /// Adds the reward amount directly to the coins and reports a fixed business value of 1.
    /// </summary>
    static public void OnDidCompleteRewardedVideo(int reward) {
        Debug.Log("OnDidCompleteRewardedVideo: " + reward);

        Coin.SetCount(Coin.GetCount() + reward);
        LeanTween.dispatchEvent((int)Ins.EventID.COIN_UPDATED);

        GAUtils.NewBusinessEvent(string.Format("{0}:{1}", Settings.EventMonetize, "reward_video"), "USD", 1);        
    }

    [ContextMenu("ShowIAPNotAvailable")]
    void ShowIAPNotAvailable() {
        UIGenericDialog.ShowDialog("In-App Purchase not available",
                                   "Please check your internet connection or try again later.",
                                   "Ok");
    }


    /// <summary>
    /// Shows the toast and restarts a 20-second timeout, so the toast still clears if no purchase
    /// callback arrives.
    /// </summary>
    public void ShowToast() {
        UIToast.ShowToast("Please wait...");
        CancelInvoke("HideToast");
        Invoke("HideToast", 20);
    }

    void HideToast() {
        // Cancels the pending timeout so it cannot later hide a newer toast too early.
        CancelInvoke("HideToast");
        UIToast.Hide();
    }
}
