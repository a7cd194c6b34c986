// Stand-in for Prime31's GoogleIAB: a store that answers unpaid. It binds, lists each product the game
// asks about (its details blank unless a test has put them in) and the purchases made, and fails every
// purchase unless a test's own call (StandInSetPaid) lets purchases through. Events are raised at once,
// through GoogleIABManager.
using System.Collections.Generic;

public static class GoogleIAB
{
	/// <summary>Purchase response code for a purchase the user did not pay (cancelled).</summary>
	public const int kResponseUserCancelled = 1;

	static readonly List<GoogleSkuInfo> s_Skus = new List<GoogleSkuInfo>();
	static readonly List<GooglePurchase> s_Owned = new List<GooglePurchase>();
	static bool s_Paid = false;
	static bool s_Bound = false;
	static string s_PublicKey;

	public static bool isBound { get { return s_Bound; } }
	public static string publicKey { get { return s_PublicKey; } }
	/// <summary>Purchases made and not yet consumed.</summary>
	public static List<GooglePurchase> ownedPurchases { get { return s_Owned; } }

	/// <summary>For tests only: the products the store knows.</summary>
	public static void StandInAddProduct( GoogleSkuInfo a_sku ) { s_Skus.Add( a_sku ); }

	/// <summary>For tests only: true lets purchases succeed; false (the default) answers unpaid.</summary>
	public static void StandInSetPaid( bool a_paid ) { s_Paid = a_paid; }

	/// <summary>For tests only: back to an empty store that answers unpaid.</summary>
	public static void StandInReset()
	{
		s_Skus.Clear();
		s_Owned.Clear();
		s_Paid = false;
		s_Bound = false;
		s_PublicKey = null;
	}

	public static void init( string a_publicKey )
	{
		s_PublicKey = a_publicKey;
		s_Bound = true;
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void unbindService()
	{
		s_Bound = false;
	}

	public static void queryInventory( string[] a_skus )
	{
		if( !s_Bound ) { GoogleIABManager.RaiseQueryInventoryFailed( "billing service not bound" ); return; }
		List<GoogleSkuInfo> skus = new List<GoogleSkuInfo>();
		List<string> asked = new List<string>( a_skus ?? new string[0] );
		foreach( GoogleSkuInfo sku in s_Skus ) if( asked.Contains( sku.productId ) ) skus.Add( sku );
		// The store's own listing of a product is not shipped: blank but for its id.
		foreach( string id in asked ) if( !skus.Exists( sku => sku.productId == id ) ) skus.Add( new GoogleSkuInfo { productId = id } );
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach( GooglePurchase p in s_Owned ) if( asked.Contains( p.productId ) ) purchases.Add( p );
		GoogleIABManager.RaiseQueryInventorySucceeded( purchases, skus );
	}

	public static void purchaseProduct( string a_sku )
	{
		if( !s_Bound || !s_Paid )
		{
			GoogleIABManager.RaisePurchaseFailed( "purchase not paid: " + a_sku, kResponseUserCancelled );
			return;
		}
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = a_sku;
		purchase.originalJson = "{\"productId\":\"" + a_sku + "\",\"purchaseState\":0}";
		purchase.signature = string.Empty;
		s_Owned.Add( purchase );
		GoogleIABManager.RaisePurchaseCompleteAwaitingVerification( purchase.originalJson, purchase.signature );
		GoogleIABManager.RaisePurchaseSucceeded( purchase );
	}

	public static void consumeProduct( string a_sku )
	{
		GooglePurchase found = s_Owned.Find( p => p.productId == a_sku );
		if( found == null ) { GoogleIABManager.RaiseConsumePurchaseFailed( "item not owned: " + a_sku ); return; }
		s_Owned.Remove( found );
		GoogleIABManager.RaiseConsumePurchaseSucceeded( found );
	}

	public static void consumeProducts( string[] a_skus )
	{
		foreach( string sku in a_skus ) consumeProduct( sku );
	}
}
