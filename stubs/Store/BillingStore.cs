// Stand-in for the platform billing store (in-app purchases): a product is paid only when a payment
// for it was approved beforehand, and each approval pays for one purchase. Nothing approves a
// payment but a test's own call, so by default every purchase comes back unpaid.
using System.Collections.Generic;

public static class BillingStore {
    static readonly List<string> approvedPayments = new List<string>();

    public static void ApprovePayment(string productId) {
        approvedPayments.Add(productId);
    }

    public static bool Purchase(string productId) {
        return approvedPayments.Remove(productId);
    }
}
