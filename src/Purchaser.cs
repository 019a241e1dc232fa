/*
 * Wraps Unity IAP for the game. Initialize registers store products from master data and starts
 * the store. The store's callbacks (OnInitialized, ProcessPurchase, OnPurchaseFailed,
 * OnInitializeFailed) report back as PurchaseEvent dispatches. The controller and extension
 * provider are static and only set by OnInitialized, so price, receipt, buy and restore calls
 * depend on that callback having fired. Listeners learn results only through events named
 * initialized, initialize_faild, success, cancel, faild, restored and restore_faild.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using Generic.Events;

/// <summary>
/// 課金管理システム
/// </summary>
public class Purchaser : MonoBehaviourEventDispatcher, IStoreListener
{
	private static Purchaser instance;
	private static IStoreController storeController;
	private static IExtensionProvider extensionProvider;

	// Purchaserのシングルトンインスタンスを取得
	public static Purchaser Instance {
		get {
			if (instance == null) {
				// Finds the component already placed in the scene; it stays null if none exists,
				// since nothing here creates one.
				instance = (Purchaser)GameObject.FindObjectOfType (typeof(Purchaser));
			}

			return instance;
		}
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Initialize ()
	{
		// Once OnInitialized has run, repeat calls do nothing.
		if (storeController != null) {
			return;
		}

		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		var table = Game.Data.MasterDataManager.Instance.Get<Game.Data.MasterGoods > ();
		var list = table.GetStoreRegisteredItems ();
		Debug.Log ("AddProduct list.Count: " + list.Count);
		foreach (var data in list) {
			// Each product gets one cross-store id plus its App Store and Google Play ids;
			// productType is cast straight to the IAP ProductType enum.
			builder.AddProduct (data.storeItemId
			                    , (ProductType)data.productType
			                    , new IDs{
										{ data.appStoreProductId, AppleAppStore.Name },
										{ data.googlePlayProductId, GooglePlay.Name }
									}
			);
		}

		UnityPurchasing.Initialize (this, builder);
	}

	/// <summary>
	/// 初期化完了しているか
	/// </summary>
	/// <returns><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</returns>
	public bool IsInitialized ()
	{
		return storeController != null && extensionProvider != null;
	}

	/// <summary>
	/// 価格を取得
	/// </summary>
	/// <returns>価格</returns>
	/// <param name="productId">Product identifier.</param>
	public decimal GetPrice (string productId)
	{
		// Reads storeController directly, so this needs OnInitialized to have run; an unknown id
		// gives a price of 0.
		Product product = storeController.products.WithID (productId);
		if (product == null) {
			return 0;
		}

		return product.metadata.localizedPrice;
	}

	/// <summary>
	/// 非消耗品が購入済みかどうか
	/// </summary>
	/// <returns><c>true</c>, if non consumerble purchased was ised, <c>false</c> otherwise.</returns>
	/// <param name="productId">Product identifier.</param>
	public bool IsNonConsumerblePurchased (string productId)
	{
		Product product = storeController.products.WithID (productId);
		Debug.Log ("IsNonConsumerblePurchased productId=" + productId + " product=" + product);
		if (product == null) {
			return false;
		}
		Debug.Log ("product.hasReceipt=" + product.hasReceipt);
		// For a non-consumable, a held receipt means it is owned; an unknown id counts as not
		// purchased.
		return product.hasReceipt;
	}

	/// <summary>
	/// 購入
	/// </summary>
	/// <param name="productId">Product identifier.</param>
	public void Buy (string productId)
	{
		Debug.Log ("Buy productId=" + productId);

		// Every failure path, including thrown exceptions, dispatches faild with an empty id; a
		// purchase that does start reports later through ProcessPurchase or OnPurchaseFailed.
		try {
			if (IsInitialized ()) {
				Product product = storeController.products.WithID (productId);

				if (product != null && product.availableToPurchase) {
					// OS標準の購入ダイアログ表示
					storeController.InitiatePurchase (product);
				} else {
					Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
					DispatchEvent (new PurchaseEvent ("faild", string.Empty));
				}
			} else {
				Debug.Log ("BuyProductID FAIL. Not initialized.");
				DispatchEvent (new PurchaseEvent ("faild", string.Empty));
			}
		} catch (Exception e) {
			Debug.Log ("BuyProductID: FAIL. Exception during purchase. " + e);
			DispatchEvent (new PurchaseEvent ("faild", string.Empty));
		}
	}

	/// <summary>
	/// 復元
	/// </summary>
	public void RestorePurchases ()
	{
		if (!IsInitialized ()) {
			Debug.Log ("RestorePurchases FAIL. Not initialized.");
			return;
		}
			
		// Only Apple platforms ask the store to restore; Android reports restored at once, and
		// other platforms dispatch nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer) {
			Debug.Log ("RestorePurchases started ...");

			var apple = extensionProvider.GetExtension<IAppleExtensions> ();
			apple.RestoreTransactions ((result) => {
				Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				if (result) {
					DispatchEvent (new PurchaseEvent ("restored", string.Empty));
				}else {
					DispatchEvent (new PurchaseEvent ("restore_faild", string.Empty));
				}
			});
		} else if (Application.platform == RuntimePlatform.Android) {
			// 特に処理なし
			DispatchEvent (new PurchaseEvent ("restored", string.Empty));
		}
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS products.count=" + controller.products.all.Length);
		// The only place the static controller and provider are set.
		storeController = controller;
		extensionProvider = extensions;

		DispatchEvent (new PurchaseEvent ("initialized", string.Empty));
	}


	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
		DispatchEvent (new PurchaseEvent ("initialize_faild", string.Empty));
	}


	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		Product product = args.purchasedProduct;

		// GameAnalyticsに支払いを記録する
		decimal amount = 1;
		GameAnalytics.Transaction (
			product.definition.id,
			amount,
			product.metadata.isoCurrencyCode,
			product.receipt,
			null
		);

		DispatchEvent (new PurchaseEvent ("success", product.definition.id));
		// Complete tells the store the purchase is finished, so it is not delivered again as
		// pending.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		// ユーザー都合によるキャンセルはエラーにしない
		if (failureReason == PurchaseFailureReason.UserCancelled) {
			DispatchEvent (new PurchaseEvent ("cancel", string.Empty));
			return;
		}

		Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		DispatchEvent (new PurchaseEvent ("faild", string.Empty));
	}
}
