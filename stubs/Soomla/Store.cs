// Replacement for the SOOMLA Store library, not the library: a small working store written from the
// calls in src/. It learns the items of the store assets, keeps balances in memory for the life of
// the process, sells for virtual items, and asks MarketBilling, a billing stand-in, for market
// purchases.
using System;
using System.Collections.Generic;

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

	public abstract class VirtualItem
	{
		public readonly string ItemId;
		public readonly PurchaseType PurchaseType;

		protected VirtualItem(string itemId, PurchaseType purchaseType)
		{
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(itemId, null)
		{
		}
	}

	public abstract class VirtualGood : VirtualItem
	{
		protected VirtualGood(string itemId, PurchaseType purchaseType) : base(itemId, purchaseType)
		{
		}
	}

	/// <summary>
	/// Owned or not: its balance is 0 or 1.
	/// </summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(itemId, purchaseType)
		{
		}
	}

	public class VirtualCurrencyPack : VirtualItem
	{
		public readonly int CurrencyAmount;
		public readonly string CurrencyItemId;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base(itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public class VirtualCategory
	{
	}

	public abstract class PurchaseType
	{
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public readonly string ProductId;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
		}
	}

	public class PurchaseWithVirtualItem : PurchaseType
	{
		public readonly string TargetItemId;
		public readonly int Amount;

		public PurchaseWithVirtualItem(string targetItemId, int amount)
		{
			TargetItemId = targetItemId;
			Amount = amount;
		}
	}

	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("no item " + itemId + " in the store assets")
		{
		}
	}

	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string itemId) : base("not enough " + itemId)
		{
		}
	}

	/// <summary>
	/// Billing stand-in for the market: it answers unpaid. Only a test's own call sets Paid.
	/// </summary>
	public static class MarketBilling
	{
		public static bool Paid;
	}

	public static class StoreEvents
	{
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
	}

	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

		/// <summary>
		/// Learns every item of the assets once; a later call changes nothing.
		/// </summary>
		public static void Initialize(IStoreAssets storeAssets)
		{
			if (items.Count > 0)
			{
				return;
			}
			List<VirtualItem> all = new List<VirtualItem>(storeAssets.GetCurrencies());
			all.AddRange(storeAssets.GetGoods());
			all.AddRange(storeAssets.GetCurrencyPacks());
			foreach (VirtualItem item in all)
			{
				items[item.ItemId] = item;
			}
		}
	}

	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		static VirtualItem Find(string itemId)
		{
			if (!SoomlaStore.items.TryGetValue(itemId, out VirtualItem item))
			{
				throw new VirtualItemNotFoundException(itemId);
			}
			return item;
		}

		public static int GetItemBalance(string itemId)
		{
			Find(itemId);
			return balances.TryGetValue(itemId, out int balance) ? balance : 0;
		}

		/// <summary>
		/// A currency pack adds its amount to its currency.
		/// </summary>
		public static void GiveItem(string itemId, int amount)
		{
			if (Find(itemId) is VirtualCurrencyPack pack)
			{
				GiveItem(pack.CurrencyItemId, pack.CurrencyAmount * amount);
				return;
			}
			SetBalance(Find(itemId), GetItemBalance(itemId) + amount);
		}

		public static void BuyItem(string itemId)
		{
			VirtualItem item = Find(itemId);
			if (item.PurchaseType is PurchaseWithVirtualItem price)
			{
				if (GetItemBalance(price.TargetItemId) < price.Amount)
				{
					throw new InsufficientFundsException(price.TargetItemId);
				}
				GiveItem(price.TargetItemId, -price.Amount);
				GiveItem(itemId, 1);
			}
			else if (item.PurchaseType is PurchaseWithMarket market)
			{
				Console.WriteLine("market: " + market.ProductId + (MarketBilling.Paid ? " paid" : " unpaid"));
				if (MarketBilling.Paid)
				{
					GiveItem(itemId, 1);
				}
			}
		}

		/// <summary>
		/// Raises OnCurrencyBalanceChanged when a currency's balance changes.
		/// </summary>
		internal static void SetBalance(VirtualItem item, int balance)
		{
			if (item is LifetimeVG)
			{
				balance = balance > 0 ? 1 : 0;
			}
			int old = GetItemBalance(item.ItemId);
			balances[item.ItemId] = balance;
			if (item is VirtualCurrency currency && balance != old)
			{
				StoreEvents.OnCurrencyBalanceChanged(currency, balance, balance - old);
			}
		}

		/// <summary>
		/// For the tests: every balance back to 0.
		/// </summary>
		public static void ClearBalances()
		{
			balances.Clear();
		}
	}

	public static class VirtualCurrencyStorage
	{
		public static void SetBalance(VirtualCurrency item, int balance)
		{
			StoreInventory.SetBalance(item, balance);
		}
	}
}
