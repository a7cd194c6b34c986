// Stand-in for the Adjust SDK's AdjustEvent: keeps the event token and the revenue set on it.
namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		public string eventToken;
		public double? revenue;
		public string currency;

		public AdjustEvent( string a_eventToken )
		{
			eventToken = a_eventToken;
		}

		public void setRevenue( double a_amount, string a_currency )
		{
			revenue = a_amount;
			currency = a_currency;
		}
	}
}
