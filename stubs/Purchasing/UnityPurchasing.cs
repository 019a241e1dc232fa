// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Extension): a billing stand-in.
// Initialize answers at once with the products the game added, each priced 120 JPY; every purchase
// answers unpaid (OnPurchaseFailed, PaymentDeclined); restore finds nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule
	{
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { UserCancelled, PaymentDeclined }
	public enum InitializationFailureReason { }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	/// <summary>Store-specific product ids, filled by a collection initializer.</summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly Dictionary<string, string> ids = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (var store in stores) {
				this.ids[store] = id;
			}
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return this.ids.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			this.products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId { get; }

		public ProductDefinition(string id)
		{
			this.id = id;
			// The store-specific id is always the generic id in this stub, whereas Unity IAP takes
			// it from the IDs given for the current store.
			this.storeSpecificId = id;
		}
	}

	public class ProductMetadata
	{
		public decimal localizedPrice { get; } = 120m;
		public string isoCurrencyCode { get; } = "JPY";
	}

	public class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		/// <summary>
		/// Always true in this stub; in Unity IAP it is false for products the store did not
		/// confirm.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; }
		/// <summary>
		/// No receipt is ever set, so hasReceipt is always false here, unlike Unity IAP, where a
		/// bought product carries its store receipt.
		/// </summary>
		public bool hasReceipt { get { return this.receipt != null; } }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; }

		internal ProductCollection(Product[] all)
		{
			this.all = all;
		}

		public Product WithID(string id)
		{
			return this.all.FirstOrDefault(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products.Select(d => new Product(d)).ToArray());
			Debug.Log("UnityPurchasing.Initialize products=" + store.products.all.Length);
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener listener;
			public ProductCollection products { get; }

			public Store(IStoreListener listener, Product[] products)
			{
				this.listener = listener;
				this.products = new ProductCollection(products);
			}

			public void InitiatePurchase(Product product)
			{
				Debug.Log("UnityPurchasing.InitiatePurchase " + product.definition.id);
				this.listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() where T : IStoreExtension
			{
				return (T)(object)this;
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				Debug.Log("UnityPurchasing.RestoreTransactions: nothing to restore");
				callback(true);
			}
		}
	}
}
