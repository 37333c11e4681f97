// Stand-in for the Soomla store: the goods that the game declares, no market behind it. A purchase is asked
// for and never paid, so every balance stays 0; only a test's own call to GiveItem can give an item.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	// The scripts import this namespace but call nothing in it; C# cannot import an empty namespace.
	public enum Placeholder { }
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public string productId;
		public double price;
		public PurchaseWithMarket(string productId, double price) { this.productId = productId; this.price = price; }
	}

	public class VirtualGood
	{
		public string name, description, itemId;
		public PurchaseType purchaseType;
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
		{
			this.name = name; this.description = description; this.itemId = itemId; this.purchaseType = purchaseType;
		}
	}

	public static class SoomlaStore
	{
		internal static Dictionary<string, VirtualGood> goods;
		public static void Initialize(IStoreAssets assets)
		{
			goods = new Dictionary<string, VirtualGood>();
			foreach (var g in assets.GetGoods()) goods[g.itemId] = g;
		}
	}

	public static class StoreInventory
	{
		static Dictionary<string, int> balances = new Dictionary<string, int>();

		static VirtualGood Good(string itemId) => SoomlaStore.goods != null && SoomlaStore.goods.TryGetValue(itemId, out var g)
			? g : throw new UnityException("store: no item " + itemId);

		public static int GetItemBalance(string itemId) => balances.TryGetValue(Good(itemId).itemId, out int n) ? n : 0;

		public static void BuyItem(string itemId)
		{
			var g = Good(itemId);
			Engine.Print("store: buying \"" + g.name + "\" (" + ((PurchaseWithMarket)g.purchaseType).price + "): not paid");
		}

		public static void GiveItem(string itemId, int amount) => balances[Good(itemId).itemId] = GetItemBalance(itemId) + amount;
	}
}
