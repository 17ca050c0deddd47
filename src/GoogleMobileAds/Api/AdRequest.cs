using System;

namespace GoogleMobileAds.Api
{
    // Represents a gender.
    public enum Gender
    {
        // An unknown gender.
        Unknown,

        // A male gender.
        Male,

        // A female gender.
        Female,
    }

    // An interface for CustomInAppPurchase products. Assets used with
    // AddCustomTemplateAd must implement this interface when using type "String" and the key
    // "in_app_purchase"
    public interface ICustomInAppPurchase
    {
        // The product id for the product being purchased.
        string ProductId { get; }

        // Signal to the Unified Ads SDK of the resolution to the purchase process.
        // NOTE: This can only be called **once** for each purchase view requested.
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Outcome passed to ICustomInAppPurchase.RecordResolution. The values follow declaration
    /// order, 0 to 3, so reordering members changes what each number means.
    /// </summary>
    public enum PurchaseResolutionType
    {
        // An unrecoverable failure occurred while attempting to obtain the action.
        Failure,

        // Client successfully obtained the item.
        Success,

        // User cancelled the purchase.
        Cancelled,

        // The id associated with the product was invalid.
        InvalidProduct,
    }
}
