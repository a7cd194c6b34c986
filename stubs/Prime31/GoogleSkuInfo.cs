// Stand-in for Prime31's GoogleSkuInfo: one product's details as the store reports them.
public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;

	public override string ToString()
	{
		return string.Format( "<GoogleSkuInfo> productId: {0}, title: {1}, price: {2}", productId, title, price );
	}
}
