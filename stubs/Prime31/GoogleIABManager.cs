// Stand-in for Prime31's GoogleIABManager: the billing events, raised by the GoogleIAB stand-in.
using System;
using System.Collections.Generic;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	/// <summary>
	/// No method here raises this event, so subscribers never hear that billing is unsupported;
	/// Prime31's manager raises it when billing cannot be set up on the device.
	/// </summary>
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void RaiseBillingSupported() { if( billingSupportedEvent != null ) billingSupportedEvent(); }
	internal static void RaiseQueryInventorySucceeded( List<GooglePurchase> a_purchases, List<GoogleSkuInfo> a_skus ) { if( queryInventorySucceededEvent != null ) queryInventorySucceededEvent( a_purchases, a_skus ); }
	internal static void RaiseQueryInventoryFailed( string a_error ) { if( queryInventoryFailedEvent != null ) queryInventoryFailedEvent( a_error ); }
	internal static void RaisePurchaseCompleteAwaitingVerification( string a_data, string a_signature ) { if( purchaseCompleteAwaitingVerificationEvent != null ) purchaseCompleteAwaitingVerificationEvent( a_data, a_signature ); }
	internal static void RaisePurchaseSucceeded( GooglePurchase a_purchase ) { if( purchaseSucceededEvent != null ) purchaseSucceededEvent( a_purchase ); }
	internal static void RaisePurchaseFailed( string a_error, int a_response ) { if( purchaseFailedEvent != null ) purchaseFailedEvent( a_error, a_response ); }
	internal static void RaiseConsumePurchaseSucceeded( GooglePurchase a_purchase ) { if( consumePurchaseSucceededEvent != null ) consumePurchaseSucceededEvent( a_purchase ); }
	internal static void RaiseConsumePurchaseFailed( string a_error ) { if( consumePurchaseFailedEvent != null ) consumePurchaseFailedEvent( a_error ); }
}
