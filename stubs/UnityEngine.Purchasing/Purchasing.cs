// Stand-in for Unity IAP (UnityEngine.Purchasing): only what src/ calls, and the button the scenes hold.
// Billing answers unpaid: nothing here completes a purchase. Only a test's own call to
// the game's OnPurchaseComplete(new Product("id")) does.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;

        public ProductDefinition(string id)
        {
            this.id = id;
        }
    }

    public class Product
    {
        public ProductDefinition definition;

        public Product(string id)
        {
            definition = new ProductDefinition(id);
        }
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    /// <summary>The codeless IAP button as a scene holds it: a click asks the billing for productId; the billing
    /// answers unpaid, so the button's failed handler runs and never the complete one.</summary>
    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public System.Action<Product, PurchaseFailureReason> onPurchaseFailed;

        public void PurchaseProduct()
        {
            if (onPurchaseFailed != null) onPurchaseFailed(new Product(productId), PurchaseFailureReason.PaymentDeclined);
        }
    }
}
