// Stand-in for the Unity IAP billing service, which is not here: it charges nothing and answers every purchase unpaid, unless a test's own call says the next one is paid.
using System;

namespace UnityEngine.Purchasing {
    public enum PurchaseFailureReason { PaymentDeclined }

    public static class StoreController {
        static bool is_next_paid;

        // For tests only: the next purchase answers paid.
        public static void answer_next_paid_for_tests() {
            is_next_paid = true;
        }

        public static void InitiatePurchase(string productId, Action<string> on_paid, Action<string, PurchaseFailureReason> on_failed) {
            bool is_paid = is_next_paid;
            is_next_paid = false;
            Console.WriteLine("Store: purchase of " + productId + (is_paid ? " paid" : " unpaid (" + PurchaseFailureReason.PaymentDeclined + ")"));
            if (is_paid) on_paid(productId);
            else on_failed(productId, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
