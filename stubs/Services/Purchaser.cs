// Stand-in for the in-app purchase service: the store answers unpaid, so a purchase fails;
// only a test's own call (willPay) lets one go through.
using UnityEngine;

namespace CompleteProject {
    public class Purchaser : MonoBehaviour {
        public static Purchaser instance;
        /// <summary>Stand-in only: set by a test to let the next purchase go through.</summary>
        public static bool willPay;

        void Awake() {
            instance = this;
        }
        public void OnValueUpdat() {
            Debug.Log("Shop: the store can't be reached, no prices");
        }
        public void BuyNonConsumable() {
            bool paid = willPay;
            willPay = false;
            Debug.Log(paid ? "Shop: remove ads bought" : "Shop: purchase failed, unpaid");
            Uimanager.instance.ADSgameMain(paid);
        }
    }
}
