using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener for sixteen consumable packs: four joker types, each sold in counts of 50,
/// 75, 100 and 200. A completed purchase adds the pack size to that joker's PlayerPrefs key.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The static fields outlive this component. A later instance, or one in a reloaded scene,
    /// finds them set and skips initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    // General product identifiers for the consumable products.
    // Use these handles in the code to reference which product to purchase. Also use these values 
    // when defining the Product Identifiers on the store.
    private static string Joker_50_Elmas = "50elmas";
    private static string Joker_75_Elmas = "75elmas";
    private static string Joker_100_Elmas = "100elmas";
    private static string Joker_200_Elmas = "200elmas";
  
    private static string Joker_50_Zaman = "50timer";
    private static string Joker_75_Zaman = "75timer";
    private static string Joker_100_Zaman = "100timer";
    private static string Joker_200_Zaman = "200timer";
   
    private static string Joker_50_ikikat = "50ikikat";
    private static string Joker_75_ikikat = "75ikikat";
    private static string Joker_100_ikikat = "100ikikat";
    private static string Joker_200_ikikat = "200ikikat";
 
    private static string Joker_50_yariyariya = "50yariyariya";
    private static string Joker_75_yariyariya = "75yariyariya";
    private static string Joker_100_yariyariya = "100yariyariya";
    private static string Joker_200_yariyariya = "200yariyariya";
    /// <summary>
    /// Initialization is asynchronous. Until OnInitialized runs, every Buy call only logs "Not
    /// initialized".
    /// </summary>
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
            
        }
    }

    public void InitializePurchasing()
    {
        Debug.Log("InitializePurchasing");

        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // All sixteen IDs are registered as Consumable, so the same pack can be bought repeatedly.
        // An ID not added here is never returned by WithID.
        builder.AddProduct(Joker_50_Elmas, ProductType.Consumable);
        builder.AddProduct(Joker_75_Elmas, ProductType.Consumable);
        builder.AddProduct(Joker_100_Elmas, ProductType.Consumable);
        builder.AddProduct(Joker_200_Elmas, ProductType.Consumable);
    
        builder.AddProduct(Joker_50_Zaman, ProductType.Consumable);
        builder.AddProduct(Joker_75_Zaman, ProductType.Consumable);
        builder.AddProduct(Joker_100_Zaman, ProductType.Consumable);
        builder.AddProduct(Joker_200_Zaman, ProductType.Consumable);
        
       
        builder.AddProduct(Joker_50_ikikat, ProductType.Consumable);
        builder.AddProduct(Joker_75_ikikat, ProductType.Consumable);
        builder.AddProduct(Joker_100_ikikat, ProductType.Consumable);
        builder.AddProduct(Joker_200_ikikat, ProductType.Consumable);
      
        builder.AddProduct(Joker_50_yariyariya, ProductType.Consumable);
        builder.AddProduct(Joker_75_yariyariya, ProductType.Consumable);
        builder.AddProduct(Joker_100_yariyariya, ProductType.Consumable);
        builder.AddProduct(Joker_200_yariyariya, ProductType.Consumable);

        // The result arrives later through OnInitialized or OnInitializeFailed on this instance.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void Buy50Elmas()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_50_Elmas);
    }

    public void Buy75Elmas()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_75_Elmas);
    }

    public void Buy100Elmas()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_100_Elmas);
    }
    public void Buy200Elmas()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_200_Elmas);
    }
    public void Buy50Zaman()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_50_Zaman);
    }

    public void Buy75Zaman()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_75_Zaman);
    }

    public void Buy100Zaman()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_100_Zaman);
    }
    public void Buy200Zaman()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_200_Zaman);
    }

    public void Buy50YariYariya()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_50_yariyariya);
    }

    public void Buy75YariYariya()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_75_yariyariya);
    }

    public void Buy100YariYariya()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_100_yariyariya);
    }
    public void Buy200YariYariya()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_200_yariyariya);
    }
    
    public void Buy50ikikat()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_50_ikikat);
    }

    public void Buy75ikikat()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_75_ikikat);
    }

    public void Buy100ikikat()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_100_ikikat);
    }
    public void Buy200ikikat()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(Joker_200_ikikat);
    }
    /// <summary>
    /// In the not-initialized, unknown or unavailable cases this only logs. No purchase starts, so
    /// neither ProcessPurchase nor OnPurchaseFailed follows.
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
            if (m_StoreController.products.WithID(productId) != null && product.availableToPurchase)
            {
                // The && short-circuits, so availableToPurchase is read only when the lookup
                // returned a product.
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

    // --- IStoreListener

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
    /// After this failure the static references stay null, so Start on a later instance calls
    /// InitializePurchasing again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Four separate if/else chains, one per joker key. Because the IDs are distinct, a given ID
    /// matches at most one branch overall, and the amount added equals the pack size. Example: with
    /// ElmasJokeri at 5, buying "75elmas" leaves it at 80. Comparisons are ordinal, so IDs are
    /// case-sensitive and must match the store exactly.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (string.Equals(args.purchasedProduct.definition.id, Joker_50_Elmas, System.StringComparison.Ordinal))
        {
            Debug.Log("50 elmas alındı");

            PlayerPrefs.SetInt("ElmasJokeri", PlayerPrefs.GetInt("ElmasJokeri") + 50);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_75_Elmas, System.StringComparison.Ordinal))
        {
            Debug.Log("75 elmas alındı");

            PlayerPrefs.SetInt("ElmasJokeri", PlayerPrefs.GetInt("ElmasJokeri") + 75);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_100_Elmas, System.StringComparison.Ordinal))
        {
            Debug.Log("100 elmas alındı");

            PlayerPrefs.SetInt("ElmasJokeri", PlayerPrefs.GetInt("ElmasJokeri") + 100);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_200_Elmas, System.StringComparison.Ordinal))
        {
            Debug.Log("200 elmas alındı");

            PlayerPrefs.SetInt("ElmasJokeri", PlayerPrefs.GetInt("ElmasJokeri") + 200);

        }
        // This starts a new chain, so it is tested even after an Elmas match; with distinct IDs
        // nothing more is added.
        if (string.Equals(args.purchasedProduct.definition.id, Joker_50_ikikat, System.StringComparison.Ordinal))
        {
            Debug.Log("50 ikikat alındı");

            PlayerPrefs.SetInt("İkiKatPuanJokeri", PlayerPrefs.GetInt("İkiKatPuanJokeri") + 50);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_75_ikikat, System.StringComparison.Ordinal))
        {
            Debug.Log("75 ikikat alındı");

            PlayerPrefs.SetInt("İkiKatPuanJokeri", PlayerPrefs.GetInt("İkiKatPuanJokeri") + 75);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_100_ikikat, System.StringComparison.Ordinal))
        {
            Debug.Log("100 ikikat alındı");

            PlayerPrefs.SetInt("İkiKatPuanJokeri", PlayerPrefs.GetInt("İkiKatPuanJokeri") + 100);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_200_ikikat, System.StringComparison.Ordinal))
        {
            Debug.Log("200 ikikat alındı");

            PlayerPrefs.SetInt("İkiKatPuanJokeri", PlayerPrefs.GetInt("İkiKatPuanJokeri") + 200);

        }
        // A new chain for the YüzdeEliiJoker key, the same key HomeButtonControl seeds and
        // ProfilScript displays.
        if (string.Equals(args.purchasedProduct.definition.id, Joker_50_yariyariya, System.StringComparison.Ordinal))
        {
            Debug.Log("50 yariyariya alındı");

            PlayerPrefs.SetInt("YüzdeEliiJoker", PlayerPrefs.GetInt("YüzdeEliiJoker") + 50);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_75_yariyariya, System.StringComparison.Ordinal))
        {
            Debug.Log("75 yariyariya alındı");

            PlayerPrefs.SetInt("YüzdeEliiJoker", PlayerPrefs.GetInt("YüzdeEliiJoker") + 75);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_100_yariyariya, System.StringComparison.Ordinal))
        {
            Debug.Log("100 yariyariya alındı");

            PlayerPrefs.SetInt("YüzdeEliiJoker", PlayerPrefs.GetInt("YüzdeEliiJoker") + 100);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_200_yariyariya, System.StringComparison.Ordinal))
        {
            Debug.Log("200 yariyariya alındı");

            PlayerPrefs.SetInt("YüzdeEliiJoker", PlayerPrefs.GetInt("YüzdeEliiJoker") + 200);

        }
        // A new chain for ZamanDurdurJokeri; the same pack sizes apply.
        if (string.Equals(args.purchasedProduct.definition.id, Joker_50_Zaman, System.StringComparison.Ordinal))
        {
            Debug.Log("50 yariyariya alındı");

            PlayerPrefs.SetInt("ZamanDurdurJokeri", PlayerPrefs.GetInt("ZamanDurdurJokeri") + 50);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_75_Zaman, System.StringComparison.Ordinal))
        {
            Debug.Log("75 yariyariya alındı");

            PlayerPrefs.SetInt("ZamanDurdurJokeri", PlayerPrefs.GetInt("ZamanDurdurJokeri") + 75);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_100_Zaman, System.StringComparison.Ordinal))
        {
            Debug.Log("100 yariyariya alındı");

            PlayerPrefs.SetInt("ZamanDurdurJokeri", PlayerPrefs.GetInt("ZamanDurdurJokeri") + 100);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, Joker_200_Zaman, System.StringComparison.Ordinal))
        {
            Debug.Log("200 yariyariya alındı");

            PlayerPrefs.SetInt("ZamanDurdurJokeri", PlayerPrefs.GetInt("ZamanDurdurJokeri") + 200);

        }
        else
        {
            Debug.Log("başarısız"); 
        }




        // Complete tells the store the purchase is finished and should not be delivered again, so
        // the joker count must already be credited by this point.
        return PurchaseProcessingResult.Complete;
    }



    /// <summary>
    /// Logs storeSpecificId, not the general ID used everywhere else in this class.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
