// Stand-in for the in-app billing module, not a store: every purchase answers unpaid. Only a
// test's own call may set answersPaid; nothing in the program does.
using UnityEngine;

public static class GSSInAppPurchases
{
    internal static bool answersPaid;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Engine.Print("[store] " + sku + (answersPaid ? " paid" : " unpaid"));
        if (answersPaid)
        {
            listener.PurchaseSuccessful(sku);
        }
        else
        {
            listener.PurchaseFailed(sku);
        }
    }
}
