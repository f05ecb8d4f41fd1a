/*
 * Sets up the in-app store with three hint packs as consumables and unlimited hints, pack 3 and ad
 * removal as non-consumables, then grants goods when a purchase is reported. The Buy methods go
 * through the controller saved in OnInitialized, so they need the store initialized first.
 * ProcessPurchase updates the CountPrompt, pack3_open and ad_delete prefs, refreshes the shop's
 * hint label and logs the transaction to analytics.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CompleteProject
{
	public class Purchaser : MonoBehaviour, IStoreListener
	{
		IStoreController m_StoreController;

		void Start()
		{
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (string id in new[] { "prompt10", "prompt35", "prompt55" })
			{
				builder.AddProduct(id, ProductType.Consumable);
			}
			foreach (string id in new[] { "prompt_unlim", "pack3", "ad_delete" })
			{
				builder.AddProduct(id, ProductType.NonConsumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			m_StoreController = controller;
		}

		public void BuyPrompt10() => m_StoreController.InitiatePurchase("prompt10");
		public void BuyPrompt35() => m_StoreController.InitiatePurchase("prompt35");
		public void BuyPrompt55() => m_StoreController.InitiatePurchase("prompt55");
		public void BuyPromptUnlim() => m_StoreController.InitiatePurchase("prompt_unlim");
		public void BuyPack3() => m_StoreController.InitiatePurchase("pack3");
		public void BuyAdDelete() => m_StoreController.InitiatePurchase("ad_delete");

		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			Debug.Log("Purchase failed: " + product.definition.id + ", " + failureReason);
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
		{
			Product product = args.purchasedProduct;
			string id = product.definition.id;
			int count = PlayerPrefs.GetInt("CountPrompt", 0);
			// Checked before the prefix test: prompt_unlim also starts with prompt, and its tail
			// "_unlim" would not parse as a number.
			if (id == "prompt_unlim")
			{
				count = -1;
			}
			else if (id.StartsWith("prompt") && count != -1)
			{
				// The id ends in the number of hints; unlimited hints (-1) stay unlimited.
				count += int.Parse(id.Substring(6));
			}
			// For example, 5 hints plus prompt35 saves 40; after prompt_unlim every later hint
			// purchase leaves -1.
			PlayerPrefs.SetInt("CountPrompt", count);
			if (id == "pack3")
			{
				PlayerPrefs.SetInt("pack3_open", 1);
			}
			if (id == "ad_delete")
			{
				PlayerPrefs.SetInt("ad_delete", 1);
				// Hides the current banner; AdManager reads the same pref and skips the banner on
				// later starts.
				Appodeal.hide(Appodeal.BANNER_BOTTOM);
			}
			// Pack 3 is bought from the pack screen, with the shop hidden.
			GameObject.Find("CountPromptShop")?.GetComponent<UILabel>().text = (count == -1) ? string.Empty : count.ToString();
			GameObject.Find("GAv4").GetComponent<SetGoogleAnalytics>().SendTransaction(product.transactionID, product.metadata.localizedTitle, product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
			// Complete tells the store the goods are granted, so Unity IAP does not deliver this
			// purchase again.
			return PurchaseProcessingResult.Complete;
		}
	}
}
