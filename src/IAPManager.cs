/*
 * Handles in-app purchases of mallet packs, a permanent gold mallet and the compass through Unity
 * Purchasing. BuyProductID either starts initialization, remembering the requested product in
 * tmpProductId, or sends the purchase straight to ProcessPurchaseRequest. When initialization
 * succeeds, OnInitialized replays that remembered request. The store controller is static and
 * shared by all instances, and the object survives scene loads. Successful purchases arrive in
 * ProcessPurchase, which writes PlayerPrefs, refreshes the matching UI objects, shows a thank-you
 * popup and completes the transaction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Generic IDs compared against definition.id in ProcessPurchase and passed to WithID.
    /// </summary>
    private static string kProductIDMartache10 = "Martache10";
    private static string kProductIDMartache30 = "Martache30";
    private static string kProductIDMartacheInfinite = "MartacheInfinite";
    private static string kProductIDCompass = "Compass";

    private static string kProductNameAppleMartache10 = "com.eldeno.castlemania.martache10";
    private static string kProductNameAppleMartache30 = "com.eldeno.castlemania.martache30";
    private static string kProductNameAppleMartacheInfinite = "com.eldeno.castlemania.martacheinfinite";
    private static string kProductNameAppleCompass = "com.eldeno.castlemania.compass";

    private static string kProductNameGoogleMartache10 = "com.eldeno.castlemania.martache10";    // Store specific identifier
    private static string kProductNameGoogleMartache30 = "com.eldeno.castlemania.martache30";    // Store specific identifier
    private static string kProductNameGoogleMartacheInfinite = "com.eldeno.castlemania.martacheinfinite";    // Store specific identifier
    private static string kProductNameGoogleCompass = "com.eldeno.castlemania.compass";    // Store specific identifier

    /// <summary>
    /// Static, so initialization done by one instance is seen by every other instance.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// Set when a purchase starts and cleared on every completion or failure path; getPurchaseState
    /// exposes it.
    /// </summary>
    private bool transactionInProgress;
    private bool initInProgress;
    private string tmpProductId;

    void Start()
    {
        initInProgress = false;
        transactionInProgress = false;
        tmpProductId = string.Empty;
        DontDestroyOnLoad(this);
    }

    private bool IsInitialised()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void InitializePurchasing(string productID)
    {
        // The ID is stored before the early return, so OnInitialized can replay it once
        // initialization finishes.
        tmpProductId = productID;
        if (IsInitialised())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDMartache10, ProductType.Consumable, new IDs
        {
            { kProductNameAppleMartache10, AppleAppStore.Name },
            { kProductNameGoogleMartache10, GooglePlay.Name },
        });

        // Add another product that's a consumable (must be bought each time).
        builder.AddProduct(kProductIDMartache30, ProductType.Consumable, new IDs
        {
            { kProductNameAppleMartache30, AppleAppStore.Name },
            { kProductNameGoogleMartache30, GooglePlay.Name },
        });

        // The two non-consumables are the products that an Apple restore can deliver again through
        // ProcessPurchase.
        builder.AddProduct(kProductIDMartacheInfinite, ProductType.NonConsumable, new IDs
        {
            { kProductNameAppleMartacheInfinite, AppleAppStore.Name },
            { kProductNameGoogleMartacheInfinite, GooglePlay.Name },
        });

        builder.AddProduct(kProductIDCompass, ProductType.NonConsumable, new IDs
        {
            { kProductNameAppleCompass, AppleAppStore.Name },
            { kProductNameGoogleCompass, GooglePlay.Name },
        }); 
        // Asynchronous: the result arrives later in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productID)
    {
        transactionInProgress = true;
        // While initialization is in progress, a further request is dropped, and
        // transactionInProgress stays true until some callback clears it.
        if (!IsInitialised() && !initInProgress)
        {
            initInProgress = true;
            InitializePurchasing(productID);
        }
        else if (!initInProgress)
        {
            ProcessPurchaseRequest(productID);
        }
    }

    private void ProcessPurchaseRequest(string productID)
    {
        if (IsInitialised())
        {
            // WithID looks up the generic ID; an unknown ID or an unavailable product ends the
            // transaction.
            Product product = m_StoreController.products.WithID(productID);

            if (product != null && product.availableToPurchase)
            {
                print("Purchase Runned");
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                print(product == null);
                transactionInProgress = false;
                print(productID);
                print("fail purcharse, product not found or not available");
            }
        }
        else
        {
            transactionInProgress = false;
            print("Purchase failed, not Initialised");
        }
        // Clears the remembered ID, so a request is replayed at most once.
        tmpProductId = string.Empty;
    }


    public void RestorePurchase()
    {
        if (!IsInitialised())
        {
            InitializePurchasing(string.Empty);
        }

        // Initialization is asynchronous, so on a first call this check still fails and returns. A
        // later call then performs the restore.
        if (!IsInitialised())
        {
            print("failed, not initialized");
            return;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            print("Restore started");

            // Restore runs only on iOS and macOS players; on other platforms the method does
            // nothing past this point.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions(result =>
                {
                    print("Restore continuing, if not more message, nothing to restore");
                    // nothig to here, see the callback listening to restore in processPurchase();
                });
        }
    }

    // The Unity Purchasing system has succeeded at initializing.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        print("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Replays the purchase requested before initialization. When RestorePurchase started the
        // initialization, the ID is empty.
        ProcessPurchaseRequest(tmpProductId);
        tmpProductId = string.Empty;
        initInProgress = false;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        print("initialize fail : " + error);
        initInProgress = false;
        tmpProductId = string.Empty;
    }

    /// <summary>
    /// Also receives purchases restored by RestorePurchase.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDMartache10, StringComparison.Ordinal))
        {
            print("purchased : " + kProductIDMartache10);
            // GetInt returns 0 for a missing key, so the first 10-pack yields 10. Start is called
            // again to refresh the displayed count.
            PlayerPrefs.SetInt("nb_martache", PlayerPrefs.GetInt("nb_martache") + 10);
            GameObject.Find("nb_martache").GetComponent<set_martache>().Start();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDMartache30, StringComparison.Ordinal))
        {
            print("purchased : " + kProductIDMartache30);
            PlayerPrefs.SetInt("nb_martache", PlayerPrefs.GetInt("nb_martache") + 30);
            GameObject.Find("nb_martache").GetComponent<set_martache>().Start();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDMartacheInfinite, StringComparison.Ordinal)) 
        {
            print("purchased : " + kProductIDMartacheInfinite);
            PlayerPrefs.SetInt("goldMartache", 1);
            GameObject.Find("nb_martache").GetComponent<set_martache>().Start();
            GameObject.Find("spriteMartache").GetComponent<goldMartacheSprite>().Start();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCompass, StringComparison.Ordinal))
        {
            print("purchased : " + kProductIDCompass);
            // Activates the compass at once and feeds it every object tagged ampoule, so it needs
            // "Main Camera/Compas" and "poule(Clone)" in the scene.
            PlayerPrefs.SetInt("compass", 1);
            Compas_Behaviour c = GameObject.Find("Main Camera/Compas").GetComponent<Compas_Behaviour>();
            c.enabled = true;
            c.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            c.transform.Find("Aiguille").gameObject.GetComponent<SpriteRenderer>().enabled = true;
            GameObject[] E = GameObject.FindGameObjectsWithTag("ampoule");
            c.Set_Compas(E, GameObject.Find("poule(Clone)").transform);
        }
        else
        {
            print("fail, unrecognized product");
        }
        // The popup is shown for every product, including an unrecognized one.
        List<PopupHandler.PopupElem> list = new List<PopupHandler.PopupElem>();
        list.Add(GameObject.Find("PopupPanel").GetComponent<PopupHandler>().create_text("Thank you\nfor your purchase", 96, new Vector3(0, 0, 0)));
        GameObject.Find("PopupPanel").GetComponent<PopupHandler>().popupCall(list, 700, 350, 0, null);

        transactionInProgress = false;
        PlayerPrefs.Save();
        // Complete tells the store the grant is done, so the purchase is not delivered again.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        print("purchase fail : " + failureReason + "name " + product.definition.storeSpecificId);
        transactionInProgress = false;
    }

    public bool getPurchaseState()
    {
        return transactionInProgress;
    }
}
