// Stand-in for Prime31's GooglePurchase: one purchase as the store reports it.
public class GooglePurchase
{
	public string productId;
	public string originalJson;
	public string signature;

	public override string ToString()
	{
		return string.Format( "<GooglePurchase> productId: {0}, originalJson: {1}, signature: {2}", productId, originalJson, signature );
	}
}
