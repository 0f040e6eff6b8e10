using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine;

    public class Purchaser : IStoreListener {
        public static string kUnlock = "com.aaa.adventures.stepmother_unlock";


        private static IStoreController          m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider        m_StoreExtensionProvider;   // The store-specific Purchasing subsystems.

        private static int _isUnlockBought = -1;
        public static bool isUnlockBought
        {
            get
            {
                if (_isUnlockBought == -1)
                {
                    _isUnlockBought = PlayerPrefs.GetInt("isUnlockBought", 0);
                }

                return _isUnlockBought == 1;
            }
            set
            {
                _isUnlockBought = value ? 1 : 0;
                PlayerPrefs.SetInt("isUnlockBought", _isUnlockBought);
            }
        }

        private Purchaser(){ }

        private static Purchaser _inst = null;
        public static Purchaser inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Purchaser();
                }
        
                return _inst;
            }
        }

        public void Start()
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
            // If we have already connected to Purchasing ...
            if (IsInitialized())
            {
                // ... we are done here.
                return;
            }

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add the unlock product to sell / restore by way of its identifier.
            builder.AddProduct(kUnlock, ProductType.NonConsumable);

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        public void BuyUnlock()
        {
            // Buy the unlock product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kUnlock);
        }


        public void BuyConsumable()
        {
        }


        public void BuyNonConsumable()
        {
        }


        public void BuySubscription()
        {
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


        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer || 
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");

                    if (result)
                    {
                        if (isUnlockHasReceipt())
                        {
                            isUnlockBought = true;
                        }
                    }
                    else
                    {
                        Debug.Log("RestoreTransactions result is False");
                        // Restoration failed.
                    }
                });
            }
            else
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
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

            if (isUnlockHasReceipt())
            {
                isUnlockBought = true;
            }
        }

        private bool isUnlockHasReceipt()
        {
            if (m_StoreController != null)
            {
                ProductCollection collection = m_StoreController.products;
                if (collection != null)
                {
                    Product unlockProduct = collection.WithID(kUnlock);
                    if (unlockProduct != null)
                    {
                        return unlockProduct.hasReceipt;
                    }
                }
            }
            return false;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // The unlock product has been purchased by this user.
            if (string.Equals(args.purchasedProduct.definition.id, kUnlock, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            // Or ... an unknown product has been purchased by this user.
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
                return PurchaseProcessingResult.Pending;
            }

            isUnlockBought = true;

            return PurchaseProcessingResult.Complete;
        }


        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
