// Stand-in for in-app billing (the store is not available here). Every purchase is answered at
// once and unpaid: there is no key and no bypass. Only a test's own call SetPaidForTest(true) makes
// it answer paid, so the game's paid path can be tested.
using System;
using UnityEngine;

namespace Purchasing
{
    public static class BillingStore
    {
        private static bool paidForTest;

        /// <summary>Answers at once with (productId, paid).</summary>
        public static void Purchase(string productId, Action<string, bool> onResult)
        {
            bool paid = paidForTest;
            Debug.Log("[billing] " + productId + (paid ? ": paid (test)" : ": unpaid"));
            if (onResult != null)
                onResult(productId, paid);
        }

        /// <summary>For tests only: whether the next purchases are answered paid.</summary>
        public static void SetPaidForTest(bool paid)
        {
            paidForTest = paid;
        }
    }
}
