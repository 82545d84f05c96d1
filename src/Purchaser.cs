using System;
using UnityEngine;
using UnityEngine.Purchasing;

// Deriving the Store class.
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a second Purchaser or a reloaded scene reuses the existing connection and Start
    /// skips initializing again.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
 private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

   /// <summary>
   /// These IDs are registered with the store and are also the keys compared in ProcessPurchase.
   /// Both uses must stay in step.
   /// </summary>
   public static string eurillo1 = "eurillo1";
    public static string eurillo5 = "eurillo5";
    public static string eurillo10 = "eurillo10";

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Public so it can be called again after OnInitializeFailed. It does nothing once both
    /// references are set.
    /// </summary>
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

        //Add a product to sell / restore by way of its identifier, associating the general identifier with its store-specific identifiers.
        builder.AddProduct(eurillo1, ProductType.NonConsumable);

        builder.AddProduct(eurillo5, ProductType.NonConsumable);

        builder.AddProduct(eurillo10, ProductType.NonConsumable);


        //Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        //and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Entry points for the three donation buttons. Each only forwards its product ID.
    /// </summary>
    public void BuyEurillo1()
    {
        BuyProductID(eurillo1);
    }
    public void BuyEurillo5()
    {
        BuyProductID(eurillo5);
    }
    public void BuyEurillo10()
    {
        BuyProductID(eurillo10);
    }

    /// <summary>
    /// A purchase starts only when initialized and the store marks the product available. Every
    /// other case is only logged, so the caller gets no failure signal.
    /// </summary>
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
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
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
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }



    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Leaves both references null, so every later BuyProductID logs "Not initialized" until
    /// initialization succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Unity IAP calls this for each completed transaction, including ones left unfinished on an
    /// earlier run. IDs are compared ordinally, so case matters. Nothing is stored or granted, so
    /// every transaction, even one with an unknown ID, is reported as Complete and will not be
    /// delivered again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A donation product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, eurillo1, StringComparison.Ordinal))
        {
            // The figures are 1, 5 and 10 times 166.386, the fixed peseta rate to the euro,
            // rounded: 166, 832 and 1664.
            Debug.Log("Has donado 166 pesetas!! Gracias");
        }

        else if (String.Equals(args.purchasedProduct.definition.id, eurillo5, StringComparison.Ordinal))
        {
            Debug.Log("Has donado 832 pesetas!! Gracias");
        }

        else if (String.Equals(args.purchasedProduct.definition.id, eurillo10, StringComparison.Ordinal))
        {
            Debug.Log("Has donado 1664 pesetas!! Gracias");
        }



        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Also reached when the user cancels. Nothing is retried, and the log shows the store-specific
    /// ID rather than the general one.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

}
