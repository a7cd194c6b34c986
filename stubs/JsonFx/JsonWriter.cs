// Stand-in for JsonFx's JsonWriter: writes a value as JSON through Newtonsoft.Json (public fields
// and properties, no type names).
namespace JsonFx.Json
{
	public class JsonWriter
	{
		internal static readonly Newtonsoft.Json.JsonSerializerSettings Settings = new Newtonsoft.Json.JsonSerializerSettings
		{
			TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
			ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
		};

		public static string Serialize( object a_value )
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject( a_value, Settings );
		}
	}
}
