using UnityEngine;
using UnityEngine.Purchasing;

public class IAP_v1 : MonoBehaviour {
    public static IAP_v1 Instance { get; private set; }

    private void Awake() {
        // Lives on the kept object with game_controller: the first one stays Instance.
        if (Instance == null) Instance = this;
    }

    /// <summary>
    /// Asks the store to buy product; paid, the VIP product makes VIP bought; unpaid, nothing
    /// changes and the failure is logged.
    /// </summary>
    public void BuyProductID(product_obj product) {
        StoreController.InitiatePurchase(product.id, OnPurchaseSuccess, OnPurchaseFailed);
    }

    void OnPurchaseSuccess(string product_id) {
        analytics_v3.log("IAP", "success", product_id);
        if (product_id == money_controller.product_5_usd_vip.id) VIP_controller.purchase_success();
    }

    void OnPurchaseFailed(string product_id, PurchaseFailureReason reason) {
        Debug.Log("IAP: purchase of " + product_id + " failed: " + reason);
        analytics_v3.log("IAP", "failed", product_id);
    }
}
