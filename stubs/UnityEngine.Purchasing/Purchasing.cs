// Stand-in for Unity IAP (UnityEngine.Purchasing): only what src/ calls.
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
}
