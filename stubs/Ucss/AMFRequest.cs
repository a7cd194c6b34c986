// Stand-in for the remoting client's AMFRequest: keeps the service name ("Service.method"), the call's
// parameters and the optional header string that the requests build; AMFCodec turns it into JSON.
namespace Ucss
{
	public class AMFRequest
	{
		public string Service;
		public object[] Parameters;
		public string Header;

		public AMFRequest(string a_sService, object[] a_Params)
			: this(a_sService, a_Params, string.Empty)
		{
		}

		public AMFRequest(string a_sService, object[] a_Params, string a_sHeader)
		{
			Service = a_sService;
			Parameters = a_Params ?? new object[0];
			Header = a_sHeader ?? string.Empty;
		}
	}
}
