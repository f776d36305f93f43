// Stand-in for the Prime31 Google Play billing plugin (namespace Prime31: GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo, Utils), as GoogleAIPManager.cs calls it.
// There is no store here, so nothing is ever paid: the inventory query answers with the purchases owned
// (none) and no product details, consuming a product that is not owned fails, and every purchase fails as
// cancelled. Only a test's own call to GoogleIAB.SetPurchaseForTest makes the next purchase of that
// product succeed (it is then owned until consumed). As the plugin delivers the store's answers to its
// manager object, the events are raised on the next frame, not inside the call.

using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId { get; set; }
        public string orderId { get; set; }
        public string purchaseToken { get; set; }
        public string signature { get; set; }
    }

    public class GoogleSkuInfo
    {
    }

    public static class GoogleIABManager
    {
        private static GoogleIABEvents s_events;

        /// <summary>
        /// Raises the event on the next frame, from the manager's object.
        /// </summary>
        internal static void Post(System.Action raise)
        {
            if (s_events == null)
            {
                GameObject go = new GameObject("GoogleIABManager");
                Object.DontDestroyOnLoad(go);
                s_events = go.AddComponent<GoogleIABEvents>();
            }
            s_events.m_pending.Add(raise);
        }

        public static event System.Action<GooglePurchase> purchaseSucceededEvent;
        public static event System.Action<string, int> purchaseFailedEvent;
        public static event System.Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event System.Action<string> consumePurchaseFailedEvent;
        public static event System.Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

        internal static void OnPurchaseSucceeded(GooglePurchase purchase)
        {
            if (purchaseSucceededEvent != null)
            {
                purchaseSucceededEvent(purchase);
            }
        }

        internal static void OnPurchaseFailed(string error, int response)
        {
            if (purchaseFailedEvent != null)
            {
                purchaseFailedEvent(error, response);
            }
        }

        internal static void OnConsumePurchaseSucceeded(GooglePurchase purchase)
        {
            if (consumePurchaseSucceededEvent != null)
            {
                consumePurchaseSucceededEvent(purchase);
            }
        }

        internal static void OnConsumePurchaseFailed(string error)
        {
            if (consumePurchaseFailedEvent != null)
            {
                consumePurchaseFailedEvent(error);
            }
        }

        internal static void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            if (queryInventorySucceededEvent != null)
            {
                queryInventorySucceededEvent(purchases, skus);
            }
        }
    }

    /// <summary>
    /// The manager's object: raises the store's answers posted since the last frame.
    /// </summary>
    internal class GoogleIABEvents : MonoBehaviour
    {
        internal readonly List<System.Action> m_pending = new List<System.Action>();

        void Update()
        {
            List<System.Action> raise = new List<System.Action>(m_pending);
            m_pending.Clear();
            foreach (System.Action r in raise)
            {
                r();
            }
        }
    }

    public static class GoogleIAB
    {
        /// <summary>
        /// The billing answer code for a purchase the user cancelled.
        /// </summary>
        private const int c_responseUserCancelled = 1;

        private static List<GooglePurchase> s_owned = new List<GooglePurchase>();
        private static Dictionary<string, GooglePurchase> s_testPurchases = new Dictionary<string, GooglePurchase>();

        public static void init(string publicKey)
        {
        }

        public static void queryInventory(string[] skus)
        {
            List<GooglePurchase> owned = new List<GooglePurchase>(s_owned);
            GoogleIABManager.Post(() => GoogleIABManager.OnQueryInventorySucceeded(owned, new List<GoogleSkuInfo>()));
        }

        public static void purchaseProduct(string sku)
        {
            GooglePurchase purchase;
            if (sku != null && s_testPurchases.TryGetValue(sku, out purchase))
            {
                s_testPurchases.Remove(sku);
                s_owned.Add(purchase);
                GoogleIABManager.Post(() => GoogleIABManager.OnPurchaseSucceeded(purchase));
                return;
            }
            GoogleIABManager.Post(() => GoogleIABManager.OnPurchaseFailed("purchase cancelled: no store", c_responseUserCancelled));
        }

        public static void consumeProduct(string sku)
        {
            GooglePurchase purchase = s_owned.Find(p => p.productId == sku);
            if (purchase == null)
            {
                GoogleIABManager.Post(() => GoogleIABManager.OnConsumePurchaseFailed("item not owned: " + sku));
                return;
            }
            s_owned.Remove(purchase);
            GoogleIABManager.Post(() => GoogleIABManager.OnConsumePurchaseSucceeded(purchase));
        }

        public static void consumeProducts(string[] skus)
        {
            foreach (string sku in skus)
            {
                consumeProduct(sku);
            }
        }

        /// <summary>
        /// For tests only (the game never calls it): the next purchaseProduct of purchase.productId
        /// succeeds with this purchase.
        /// </summary>
        public static void SetPurchaseForTest(GooglePurchase purchase)
        {
            s_testPurchases[purchase.productId] = purchase;
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj);
        }
    }
}
