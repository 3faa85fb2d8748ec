/*
 * Declares the store catalogue passed to SoomlaStore.Initialize: six currencies, three real-money
 * credit packs, fourteen bot unlocks and ten challenge unlocks, with no categories. Every item is
 * a static field, so each Get method returns a new array holding the same shared instances. Item
 * ids are the keys that other code passes to StoreInventory, such as credits_ID for the credit
 * label and chalN_ID for challenge checkmarks. Distance, date and bot choice are declared as
 * currencies, which gives each of them an integer balance under its id.
 */
using Soomla.Store;

public class mySoomlaAssets : IStoreAssets 
{
	/// <summary>
	/// A constant 0, so the catalogue reports the same version on every run.
	/// </summary>
	public int GetVersion () 
	{
		return 0;
	}

	/// <summary>
	/// Array order has no effect on lookups, which other code makes by item id, such as
	/// bestDistance_ID.
	/// </summary>
	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[]{CREDITS,totalDISTANCE,bestDISTANCE,todayDISTANCE,todayDATE,selectedBOT};
	}

	/// <summary>
	/// Fourteen bot goods, BOT2 to BOT15, followed by the ten challenge goods CHAL1 to CHAL10.
	/// </summary>
	public VirtualGood[] GetGoods() 
	{
		return new VirtualGood[]{BOT2,BOT3,BOT4,BOT5,BOT6,BOT7,BOT8,BOT9,BOT10,BOT11,BOT12,BOT13,BOT14,BOT15,CHAL1,CHAL2,CHAL3,CHAL4,CHAL5,CHAL6,CHAL7,CHAL8,CHAL9,CHAL10};
	}

	/// <summary>
	/// Only these three items are bought with real money; every other item costs a currency.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks() 
	{
		return new VirtualCurrencyPack[]{CREDITS2500,CREDITS7500,CREDITS15000};
	}

	/// <summary>
	/// Empty, so no category groups the goods.
	/// </summary>
	public VirtualCategory[] GetCategories () 
	{
		return new VirtualCategory[]{};
	}

	/** Virtual Currencies **/

	public static VirtualCurrency CREDITS = new VirtualCurrency(
		"Credits",                       
		"Credits_currency",                  
		"credits_ID"                                
	);

	/// <summary>
	/// MenuManager reads this for the COMPLETED label, and it is also the price currency for every
	/// challenge below, so each unlock lowers this balance by 1000.
	/// </summary>
	public static VirtualCurrency totalDISTANCE = new VirtualCurrency(
		"TotalDistance",                       
		"totalDistance_currency",                  
		"totalDistance_ID"                                
	);

	/// <summary>
	/// Shown as BEST DISTANCE in the menu; unlike credits and total distance, it is not the price
	/// of any item here.
	/// </summary>
	public static VirtualCurrency bestDISTANCE = new VirtualCurrency(
		"BestDistance",                       
		"bestDistance_currency",                  
		"bestDistance_ID"                                
	);

	/// <summary>
	/// Like every currency here it holds only an integer balance, so any distance is kept in whole
	/// units.
	/// </summary>
	public static VirtualCurrency todayDISTANCE = new VirtualCurrency(
		"TodayDistance",                       
		"todayDistance_currency",                  
		"todayDistance_ID"                                
	);
	/// <summary>
	/// As a currency it can hold only an integer, so a date kept here must be encoded as a single
	/// integer.
	/// </summary>
	public static VirtualCurrency todayDATE = new VirtualCurrency(
		"TodayDate",                       
		"todayDate_currency",                  
		"todayDate_ID"                                
	);

	/// <summary>
	/// Holds the chosen bot as an integer balance, not as an owned good.
	/// </summary>
	public static VirtualCurrency selectedBOT = new VirtualCurrency(
		"SelectedBot",                       
		"selectedBot_currency",                  
		"selectedBot_ID"                                
	);

	/** Virtual Currency Packs **/

	public static VirtualCurrencyPack CREDITS2500 = new VirtualCurrencyPack(
		"2500 Credits",                                   
		"2500 credits units",                                // description
		"2500credits_ID",                                 // item id
		2500,                                  // number of currencies in the pack
		"credits_ID",                // the currency associated with this pack
	/** PURCHASE TYPE **/
		new PurchaseWithMarket(
			"c2500",              // product id
			0.99)
	);

	/// <summary>
	/// Larger packs give more credits per unit of price: 2500 / 0.99 is about 2525, 7500 / 1.99
	/// about 3769, and 15000 / 2.99 about 5017.
	/// </summary>
	public static VirtualCurrencyPack CREDITS7500 = new VirtualCurrencyPack(
		"7500 Credits",                                   
		"7500 credits units",                                // description
		"7500credits_ID",                                 // item id
		7500,                                  // number of currencies in the pack
		"credits_ID",                // the currency associated with this pack
		/** PURCHASE TYPE **/
		new PurchaseWithMarket(
			"c7500",              // product id
			1.99)
	);

	/// <summary>
	/// MenuManager.Buy150 requests this pack by its item id 15000credits_ID, and c15000 is the
	/// product id sent to the market.
	/// </summary>
	public static VirtualCurrencyPack CREDITS15000 = new VirtualCurrencyPack(
		"15000 Credits",                                   
		"15000 credits units",                                // description
		"15000credits_ID",                                 // item id
		15000,                                  // number of currencies in the pack
		"credits_ID",                // the currency associated with this pack
		/** PURCHASE TYPE **/
		new PurchaseWithMarket(
			"c15000",              // product id
			2.99)
	);

	/** Virtual Goods **/
		
	public static VirtualGood BOT2 = new LifetimeVG(
		"Bot2",                             
		"Unlock Bot2",
		"bot2_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);

	/// <summary>
	/// Every bot unlock costs 1000 credits_ID, so the 2500-credit pack pays for two with 500 left
	/// over; as a lifetime good, each one stays owned once bought.
	/// </summary>
	public static VirtualGood BOT3 = new LifetimeVG(
		"Bot3",                             
		"Unlock Bot3",
		"bot3_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);

	public static VirtualGood BOT4 = new LifetimeVG(
		"Bot4",                             
		"Unlock Bot4",
		"bot4_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);

	public static VirtualGood BOT5 = new LifetimeVG(
		"Bot5",                             
		"Unlock Bot5",
		"bot5_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);

	public static VirtualGood BOT6 = new LifetimeVG(
		"Bot6",                             
		"Unlock Bot6",
		"bot6_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT7 = new LifetimeVG(
		"Bot7",                             
		"Unlock Bot7",
		"bot7_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT8 = new LifetimeVG(
		"Bot8",                             
		"Unlock Bot8",
		"bot8_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT9 = new LifetimeVG(
		"Bot9",                             
		"Unlock Bot9",
		"bot9_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT10 = new LifetimeVG(
		"Bot10",                             
		"Unlock Bot10",
		"bot10_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT11 = new LifetimeVG(
		"Bot11",                             
		"Unlock Bot11",
		"bot11_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT12 = new LifetimeVG(
		"Bot12",                             
		"Unlock Bot12",
		"bot12_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT13 = new LifetimeVG(
		"Bot13",                             
		"Unlock Bot13",
		"bot13_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	public static VirtualGood BOT14 = new LifetimeVG(
		"Bot14",                             
		"Unlock Bot14",
		"bot14_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);
	/// <summary>
	/// This is the last bot good, and adding another bot means declaring a field like this and
	/// listing it in GetGoods.
	/// </summary>
	public static VirtualGood BOT15 = new LifetimeVG(
		"Bot15",                             
		"Unlock Bot15",
		"bot15_ID",                                 
		new PurchaseWithVirtualItem(
			"credits_ID",   
			1000) 
	);

	/// <summary>
	/// Challenge unlocks are priced in totalDistance_ID, not credits, so each one needs at least
	/// 1000 accumulated distance.
	/// </summary>
	public static VirtualGood CHAL1 = new LifetimeVG(
		"Challenge1",                             
		"Unlock Challenge1",
		"chal1_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	/// <summary>
	/// Each chalN_ID maps to MenuManager's checkmarks[N-1]; for CHAL2 that is checkmarks[1].
	/// </summary>
	public static VirtualGood CHAL2 = new LifetimeVG(
		"Challenge2",                             
		"Unlock Challenge2",
		"chal2_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL3 = new LifetimeVG(
		"Challenge3",                             
		"Unlock Challenge3",
		"chal3_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL4 = new LifetimeVG(
		"Challenge4",                             
		"Unlock Challenge4",
		"chal4_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL5 = new LifetimeVG(
		"Challenge5",                             
		"Unlock Challenge5",
		"chal5_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL6 = new LifetimeVG(
		"Challenge6",                             
		"Unlock Challenge6",
		"chal6_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL7 = new LifetimeVG(
		"Challenge7",                             
		"Unlock Challenge7",
		"chal7_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL8 = new LifetimeVG(
		"Challenge8",                             
		"Unlock Challenge8",
		"chal8_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	public static VirtualGood CHAL9 = new LifetimeVG(
		"Challenge9",                             
		"Unlock Challenge9",
		"chal9_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);
	/// <summary>
	/// chal10_ID drives checkmarks[9], the last checkmark MenuManager sets.
	/// </summary>
	public static VirtualGood CHAL10 = new LifetimeVG(
		"Challenge10",                             
		"Unlock Challenge10",
		"chal10_ID",                                 
		new PurchaseWithVirtualItem(
			"totalDistance_ID",   
			1000) 
	);

}
