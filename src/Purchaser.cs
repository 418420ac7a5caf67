/*
 * Acts as the Unity IAP store listener for three coin packs and a no-ads item. Start initializes
 * the store once and then schedules a receipt check for no-ads. UnityPurchasing.Initialize calls
 * OnInitialized, which stores the controller and extensions in static fields; IsInitialized needs
 * both before buying or restoring. Finished purchases arrive in ProcessPurchase, which adds the
 * reward to PlayerPrefs, tells the scene's MenuManager, and reports the purchase complete.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static Purchaser _purchacer;
    /// <summary>
    /// Static, so every instance shares the store. It stays null until OnInitialized runs.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static string kProductIDConsumable2000Coins = "buy2000coins";
    public static string kProductIDConsumable4000Coins= "buy4000coins";
    public static string kProductIDConsumable6000Coins= "buy6000coins";

    public static string kProductIDNonConsumable_noadd = "noads";
   
    	void Start () {


        if (_purchacer==null)
        {
            _purchacer= this;
        }
		if (m_StoreController == null)
		{ 
            InitializePurchasing();
        }
        CheckProd(kProductIDNonConsumable_noadd);
    }
    public void CheckProd(string prodid)
    {
        StartCoroutine("checkproduct", prodid);
    }
    IEnumerator checkproduct(string prodid)
    {
        
        
        // The wait gives the asynchronous initialization time to call OnInitialized before the
        // controller is read.
        yield return new WaitForSeconds(5f);
        Product cproduct = m_StoreController.products.WithID(prodid);
        // A non-consumable with a receipt is already owned, so the NoAds flag is set again
        // locally.
        if (cproduct != null && cproduct.hasReceipt)
        {
            Debug.Log(cproduct + "/////////////////////*/*/*/*/*/-/--*/-*/-*/-*/-*/");
            if (prodid == kProductIDNonConsumable_noadd)
            {
                PlayerPrefs.SetInt("NoAds", 1);
            }
        }
        else
        {
            Debug.Log(prodid  + "/////////////////////*/*/*/*/*/-/--*/-*/-*/-*/-*/");	
        }
    }
	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{
            return;
        }
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());	
		builder.AddProduct(kProductIDConsumable2000Coins, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable4000Coins, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumable6000Coins, ProductType.Consumable);


        builder.AddProduct(kProductIDNonConsumable_noadd, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}


	/// <summary>
	/// Both callbacks' outputs must be present. Buying and restoring log a failure and stop when
	/// either is missing.
	/// </summary>
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


    public void BuyNonConsumableNoAds()
    {
        BuyProductID(kProductIDNonConsumable_noadd);
    }

    public void BuyConsumable2000coins()
    {
        BuyProductID(kProductIDConsumable2000Coins);
    }
    public void BuyConsumable4000coins()
    {
        BuyProductID(kProductIDConsumable4000Coins);
    }
    public void BuyConsumable6000coins()
    {
        BuyProductID(kProductIDConsumable6000Coins);
    }


    void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// The outcome comes later through ProcessPurchase or OnPurchaseFailed, not from
				// this call.
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}
	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore runs only on iPhone and macOS players. Restored items come back through
		// ProcessPurchase.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) => {
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
        // Product ids are compared ordinally, so case must match exactly.
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable_noadd, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("NoAds", 1);
            FindObjectOfType<MenuManager>().ShowAfterNoads();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2000Coins, StringComparison.Ordinal))
        {
            
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // This pack adds 8000 to the saved total. The 4000 and 6000 packs below add 16000 and
            // 32000.
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 8000);
           
            FindObjectOfType<MenuManager>().ShowAfter2000CoinsPurchace();
        }

        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable4000Coins, StringComparison.Ordinal))
        {

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 16000);

            FindObjectOfType<MenuManager>().ShowAfter4000CoinsPurchace();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable6000Coins, StringComparison.Ordinal))
        {

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString()) + 32000);

            FindObjectOfType<MenuManager>().ShowAfter6000CoinsPurchace();
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

		// Complete is returned for every id, including unrecognized ones, so Unity IAP treats each
		// one as finished.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
