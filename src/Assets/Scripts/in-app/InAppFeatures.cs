using UnityEngine;
using Soomla;
using Soomla.Store;

namespace CylaLio
{
	// Levanta la tienda de Soomla
	public class InAppFeatures : IStoreAssets 
	{
		public int GetVersion()
		{
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies()
		{
			return new VirtualCurrency[]{};
		}
		
		/// <summary>
		/// The no-ads lifetime good is the only store item. Currencies, packs and categories are
		/// empty arrays rather than null.
		/// </summary>
		public VirtualGood[] GetGoods()
		{
			return new VirtualGood[] {NO_ADS_LTVG };
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[] {};
		}

		public VirtualCategory[] GetCategories()
		{
			return new VirtualCategory[] {};
		}

		/// <summary>
		/// NO_ADS_LTVG repeats this string as its item id, so the store item and the market product
		/// share one id.
		/// </summary>
		public const string NO_ADS_LIFETIME_PRODUCT_ID = "gjallarhorn_no_ads";

		/// <summary>
		/// Starts false every run; nothing here sets it.
		/// </summary>
		public static bool QuitarAds = false;

		/** LIFETIME VGs **/

		public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
			"Remove ads", // name
			"No More Ads!", // description
			"gjallarhorn_no_ads", // item id
			new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, 0.99)
			); // the way this virtual good is purchased
	}
}
