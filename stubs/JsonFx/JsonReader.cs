// Stand-in for JsonFx's JsonReader: reads JSON into a value of T through Newtonsoft.Json (public
// fields and properties, no type names).
namespace JsonFx.Json
{
	public class JsonReader
	{
		public static T Deserialize<T>( string a_json )
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<T>( a_json, JsonWriter.Settings );
		}
	}
}
