using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Store results arrive asynchronously through these IStoreListener callbacks, not as return
/// values.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    public SoftCurrencyController softCurrencyController;

    public GameObject iapPrompt;
    public Text iapPromptText;

    private IStoreController m_StoreController;          // The Unity Purchasing system.
    private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    // General product identifiers for the consumable products.
    // Use these handles in the code to reference which product to purchase. Also use these values 
    // when defining the Product Identifiers on the store.
    public string kProductIDConsumablePack1 = "com.bratatro.fishing.pack1";
    /// <summary>
    /// Ids must match the store listings exactly. ProcessPurchase compares them ordinally.
    /// </summary>
    public string kProductIDConsumablePack2 = "com.bratatro.fishing.pack2";
    public string kProductIDConsumablePack3 = "com.bratatro.fishing.pack3";
    public string kProductIDConsumablePack4 = "com.bratatro.fishing.pack4";
    public string kProductIDConsumablePack5 = "com.bratatro.fishing.pack5";


    /// <summary>
    /// This flag, not IsInitialized(), is what the UI checks before opening the store panel.
    /// </summary>
    bool isInitialised = false;
    public bool IsInitialised { get { return isInitialised; } }

    public void Initialise()
    {
        // Cleared first, so the panel stays closed until OnInitialized sets it. If initialization
        // fails, it stays false.
        isInitialised = false;

        if (m_StoreController == null) // If IAPManager is not initialised before then initialise it
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
        else
        {
            // The controller exists from an earlier run, so no callback will come and the flag
            // must be set here.
            isInitialised = true;
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add each consumable product by way of its identifier.
        builder.AddProduct(kProductIDConsumablePack1, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack2, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack3, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack4, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack5, ProductType.Consumable);


        // Returns immediately. The outcome comes later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Valid packIndex values are 1 to 5. Any other value only plays the click sound.
    /// </summary>
    public void BuyConsumablePackGeneral(int packIndex)
    {
        Music.ButtonClick();

        //Buy the consumable pack with the index specified
        switch (packIndex)
        {
            case 1:
                BuyProductID(kProductIDConsumablePack1);
                break;
            case 2:
                BuyProductID(kProductIDConsumablePack2);
                break;
            case 3:
                BuyProductID(kProductIDConsumablePack3);
                break;
            case 4:
                BuyProductID(kProductIDConsumablePack4);
                break;
            case 5:
                BuyProductID(kProductIDConsumablePack5);
                break;
        }
    }

    /// <summary>
    /// Requires OnInitialized to have run and packIndex 1 to 5. Otherwise m_StoreController or
    /// product is null and the lookup throws.
    /// </summary>
    public string GetConsumablePackName(int packIndex)
    {
        Product product = null;

        switch (packIndex)
        {
            case 1:
                product = m_StoreController.products.WithID(kProductIDConsumablePack1);
                break;
            case 2:
                product = m_StoreController.products.WithID(kProductIDConsumablePack2);
                break;
            case 3:
                product = m_StoreController.products.WithID(kProductIDConsumablePack3);
                break;
            case 4:
                product = m_StoreController.products.WithID(kProductIDConsumablePack4);
                break;
            case 5:
                product = m_StoreController.products.WithID(kProductIDConsumablePack5);
                break;
        }

        // Keeps only the text before the first "(". For example, "Gold Pack (Fishing)" becomes
        // "Gold Pack " with its trailing space.
        int bracketIndex = product.metadata.localizedTitle.IndexOf("(");
        if (bracketIndex < 0)
            return product.metadata.localizedTitle;

        return product.metadata.localizedTitle.Substring(0, bracketIndex);
    }

    /// <summary>
    /// An index outside 1 to 5 returns empty, but m_StoreController must still be set.
    /// </summary>
    public string GetConsumablePackPrice(int packIndex)
    {
        switch (packIndex)
        {
            case 1:
                Product product1 = m_StoreController.products.WithID(kProductIDConsumablePack1);
                return product1.metadata.localizedPriceString;
            case 2:
                Product product2 = m_StoreController.products.WithID(kProductIDConsumablePack2);
                return product2.metadata.localizedPriceString;
            case 3:
                Product product3 = m_StoreController.products.WithID(kProductIDConsumablePack3);
                return product3.metadata.localizedPriceString;
            case 4:
                Product product4 = m_StoreController.products.WithID(kProductIDConsumablePack4);
                return product4.metadata.localizedPriceString;
            case 5:
                Product product5 = m_StoreController.products.WithID(kProductIDConsumablePack5);
                return product5.metadata.localizedPriceString;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// These labels are kept separately from the grants in ProcessPurchase, so each value must
    /// match the amount credited there.
    /// </summary>
    public int GetConsumablePackAmount(int packIndex)
    {
        switch(packIndex)
        {
            case 1:
                return 5000;
            case 2:
                return 20000;
            case 3:
                return 60000;
            case 4:
                return 150000;
            case 5:
                return 1000000;
            default:
                return 0;
        }
    }

    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Called when Unity IAP is ready to make purchases.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // After this point, purchases and metadata lookups can use the stored controller.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        isInitialised = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // isInitialised stays false here, so the store panel cannot be opened.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Returning Complete tells Unity IAP the consumable is finished and need not be delivered
    /// again. Every branch returns it.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        //Give the player soft currency and notify the player that the purchase is successful
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Must equal GetConsumablePackAmount(1). The same pairing applies to each branch
            // below.
            softCurrencyController.AddSoftCurrency(5000);
            softCurrencyController.RefreshUI();

            iapPromptText.text = "Purchase Successful";
            iapPrompt.SetActive(true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            softCurrencyController.AddSoftCurrency(20000);
            softCurrencyController.RefreshUI();

            iapPromptText.text = "Purchase Successful";
            iapPrompt.SetActive(true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            softCurrencyController.AddSoftCurrency(60000);
            softCurrencyController.RefreshUI();

            iapPromptText.text = "Purchase Successful";
            iapPrompt.SetActive(true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack4, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            softCurrencyController.AddSoftCurrency(150000);
            softCurrencyController.RefreshUI();

            iapPromptText.text = "Purchase Successful";
            iapPrompt.SetActive(true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack5, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            softCurrencyController.AddSoftCurrency(1000000);
            softCurrencyController.RefreshUI();

            iapPromptText.text = "Purchase Successful";
            iapPrompt.SetActive(true);
        }
       
        else //Notify the player that the purchase failed
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));

            iapPromptText.text = "Purchase Failed";
            iapPrompt.SetActive(true);
        }


        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs storeSpecificId, while the other log lines use definition.id.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        iapPromptText.text = "Purchase Failed";
        iapPrompt.SetActive(true);
    }
}
