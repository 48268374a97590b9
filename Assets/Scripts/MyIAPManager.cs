/*
 * Wraps Unity IAP for a single non-consumable remove-ads product. Start initializes purchasing
 * once, and the store callbacks keep the controller and extensions in static fields. A completed
 * purchase of that product writes "NoAds" = "Yes" to PlayerPrefs for other code to read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class MyIAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These fields are static, so the store stays initialized across scene loads and new instances
    /// skip initializing again.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    public static string  remove_ads = "remove_ads";

    void Awake()
    {
    }
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(remove_ads, ProductType.NonConsumable);
     

        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
 
    public void BuyRemoveAdsSubscription()
    {
        BuyProductID(remove_ads);
    }

    private void BuyProductID(string productId)
    {
        // A purchase request is silently dropped if the store isn't ready or the product is
        // unknown or unavailable.
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
        
            else
            {
            }
        }
        
        else
        {
        }
    }
 
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (string.Equals(args.purchasedProduct.definition.id, remove_ads, StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("NoAds", "Yes");
        }
        // Returning Complete tells Unity IAP the purchase is finished, for every product,
        // including ones not matched above.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {

    }
}
