// Stand-in for Unity IAP, a billing service: a purchase is answered unpaid unless a test sets Paid.
using System;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
		/// <summary>
		/// Ignores the product here; Unity IAP records it in the configuration.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type) => this;
	}

	public record ProductDefinition(string id);
	public record ProductMetadata(string localizedTitle, decimal localizedPrice, string isoCurrencyCode);
	public record Product(ProductDefinition definition, string transactionID, ProductMetadata metadata);
	public record PurchaseEventArgs(Product purchasedProduct);

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
	}

	public static class UnityPurchasing
	{
		public static bool Paid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// Answers at once and passes null extensions; Unity IAP initializes asynchronously and
			// hands over a real extension provider.
			listener.OnInitialized(new Store(listener), null);
		}
	}

	class Store(IStoreListener listener) : IStoreController
	{
		public void InitiatePurchase(string productId)
		{
			Product product = new Product(new ProductDefinition(productId), Guid.NewGuid().ToString("N"), new ProductMetadata(productId, 0.99m, "USD"));
			if (UnityPurchasing.Paid)
			{
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
			else
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
