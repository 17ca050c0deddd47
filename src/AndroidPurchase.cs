/*
 * Sets up in-app purchasing once and turns each completed store purchase into the matching grant.
 * The first instance to start keeps itself across scenes, registers the gold pack as consumable
 * and the six per-level tips packs, the all-tips pack, ad removal and levels 2 to 4 as
 * non-consumables, and gets the store controller back through OnInitialized, which ShowPrice then
 * reads. ProcessPurchase maps the bought ID to a PurchaseProcess call, also updates the menu for a
 * level unlock when a Menu exists, and calls DoRotate.HideRotate on both success and failure.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Store listener kept across scenes: registers the products of PurchaseProcess and grants what is
/// bought through it.
/// </summary>
public class AndroidPurchase : MonoBehaviour, IStoreListener
{
    public static AndroidPurchase instance;
    /// <summary>
    /// Set only by OnInitialized and never cleared here, so it stays false when initialization
    /// fails.
    /// </summary>
    public static bool initFinish;
    /// <summary>
    /// Null until OnInitialized; ShowPrice returns an empty string while it is null.
    /// </summary>
    public IStoreController controller;

    // Index + 1 is the level whose tips the product unlocks.
    public static readonly string[] tipsIDs = {
        PurchaseProcess.AllTipsID1, PurchaseProcess.AllTipsID2, PurchaseProcess.AllTipsID3,
        PurchaseProcess.AllTipsID4, PurchaseProcess.AllTipsID5, PurchaseProcess.AllTipsID6
    };

    void Start()
    {
        // A copy from a reloaded menu scene removes itself, so the first listener stays.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        // Keeps this listener, and with it the controller, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(PurchaseProcess.Golds, ProductType.Consumable);
        foreach (string id in tipsIDs)
        {
            builder.AddProduct(id, ProductType.NonConsumable);
        }
        builder.AddProduct(PurchaseProcess.AllTipsInGame, ProductType.NonConsumable);
        builder.AddProduct(PurchaseProcess.ADID, ProductType.NonConsumable);
        builder.AddProduct(PurchaseProcess.Level2ID, ProductType.NonConsumable);
        builder.AddProduct(PurchaseProcess.Level3ID, ProductType.NonConsumable);
        builder.AddProduct(PurchaseProcess.Level4ID, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The product's localized price; empty before the store is ready.
    /// </summary>
    public string ShowPrice(string id)
    {
        if (controller == null)
        {
            return string.Empty;
        }
        return controller.products.WithID(id).metadata.localizedPriceString;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        initFinish = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Only logs: controller stays null, so ShowPrice keeps returning empty prices.
        Debug.Log("store init failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.definition.id;
        // IndexOf gives -1 for an ID not in tipsIDs, so tipsLevel is 0 and no tips grant runs;
        // AllTipsID3 sits at index 2 and gives level 3.
        int tipsLevel = Array.IndexOf(tipsIDs, id) + 1;
        if (tipsLevel > 0)
        {
            PurchaseProcess.PurchaseTips(tipsLevel);
        }
        switch (id)
        {
            case PurchaseProcess.AllTipsInGame:
                PurchaseProcess.PurchaseAllTips();
                break;
            case PurchaseProcess.ADID:
                PurchaseProcess.PurchaseAD();
                break;
            case PurchaseProcess.Golds:
                PurchaseProcess.PurchaseGold();
                break;
            case PurchaseProcess.Level2ID:
                PurchaseProcess.PurchaseLevel(2);
                // The purchase itself is recorded by PurchaseProcess; the menu is refreshed only
                // when one exists.
                if (Menu.instance != null)
                {
                    Menu.instance.UnlockLevel2();
                }
                break;
            case PurchaseProcess.Level3ID:
                PurchaseProcess.PurchaseLevel(3);
                if (Menu.instance != null)
                {
                    Menu.instance.UnlockLevel3();
                }
                break;
            case PurchaseProcess.Level4ID:
                PurchaseProcess.PurchaseLevel(4);
                if (Menu.instance != null)
                {
                    Menu.instance.UnlockLevel4();
                }
                break;
        }
        // Complete tells the store the grant is done, so the purchase is not handed to
        // ProcessPurchase again.
        DoRotate.HideRotate();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        // Nothing is granted on failure; the rotate indicator is hidden just as after a success.
        Debug.Log("purchase failed: " + product.definition.id + " " + reason);
        DoRotate.HideRotate();
    }
}
