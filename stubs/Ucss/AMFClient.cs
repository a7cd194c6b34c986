// Stand-in for the remoting client's gateway connection: posts an AMFRequest as JSON over HTTP through
// the engine's WWW and turns the JSON reply into the game's CAsResult. JSON that names each object's
// class does AMF's work: {"$type":"CAsServerStatus",...} becomes that class of the game's assembly,
// {"$type":"CAsX[]","$values":[...]} a typed array, and a plain JSON array an object[].
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace Ucss
{
	public class AMFClient
	{
		/** The gateway address the calls go to. */
		public string GatewayUrl;

		public AMFClient(string a_sGatewayUrl)
		{
			GatewayUrl = a_sGatewayUrl;
		}

		/** Starts the HTTP POST of one call; the caller polls the WWW until it is done. */
		public WWW Send(AMFRequest a_Request, int a_iSequence)
		{
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers["Content-Type"] = "application/json";
			return new WWW(GatewayUrl, Encode(a_Request, a_iSequence), headers);
		}

		/** {"service":..,"sequence":..,"header":..,"params":[..]} as UTF-8. */
		public static byte[] Encode(AMFRequest a_Request, int a_iSequence)
		{
			JObject body = new JObject();
			body["service"] = a_Request.Service;
			body["sequence"] = a_iSequence;
			body["header"] = a_Request.Header;
			body["params"] = JArray.FromObject(a_Request.Parameters, JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Include }));
			return Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
		}

		/** Reads a reply {"code","time","message","sequence","notification_list","value"}. */
		public static CAsResult Decode(string a_sJson)
		{
			JObject reply = JObject.Parse(a_sJson);
			CAsResult result = new CAsResult();
			JsonSerializer serializer = CreateSerializer();
			if (reply["code"] != null) result.code = (int)reply["code"];
			if (reply["time"] != null && reply["time"].Type != JTokenType.Null) result.time = reply["time"].ToObject<DateTime>();
			if (reply["message"] != null && reply["message"].Type != JTokenType.Null) result.message = (string)reply["message"];
			if (reply["sequence"] != null) result.sequence = (int)reply["sequence"];
			if (reply["notification_list"] != null && reply["notification_list"].Type != JTokenType.Null)
			{
				result.notification_list = reply["notification_list"].ToObject<CAsNotification[]>(serializer);
			}
			result.value = ToValue(reply["value"], serializer);
			return result;
		}

		static JsonSerializer CreateSerializer()
		{
			return JsonSerializer.Create(new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				SerializationBinder = new GameTypeBinder(),
			});
		}

		static object ToValue(JToken a_Token, JsonSerializer a_Serializer)
		{
			if (a_Token == null) return null;
			switch (a_Token.Type)
			{
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				case JTokenType.Array:
					JArray array = (JArray)a_Token;
					object[] values = new object[array.Count];
					for (int i = 0; i < array.Count; i++) values[i] = ToValue(array[i], a_Serializer);
					return values;
				case JTokenType.Object:
					JToken typeName = a_Token["$type"];
					if (typeName == null) return a_Token.ToObject<Dictionary<string, object>>();
					Type type = GameTypeBinder.Resolve((string)typeName);
					if (type.IsArray)
					{
						JArray items = (JArray)a_Token["$values"];
						Array typed = Array.CreateInstance(type.GetElementType(), items.Count);
						for (int i = 0; i < items.Count; i++) typed.SetValue(items[i].ToObject(type.GetElementType(), a_Serializer), i);
						return typed;
					}
					return a_Token.ToObject(type, a_Serializer);
				default:
					return ((JValue)a_Token).Value;
			}
		}

		/** Resolves a bare class name ("CAsWear", "CAsWear[]", "AMF.ByteArray") in the game's assembly. */
		class GameTypeBinder : ISerializationBinder
		{
			public static Type Resolve(string a_sName)
			{
				string name = a_sName.Split(',')[0].Trim();
				if (name.EndsWith("[]")) return Resolve(name.Substring(0, name.Length - 2)).MakeArrayType();
				Type type = typeof(CAsResult).Assembly.GetType(name) ?? Type.GetType(name);
				if (type == null) throw new JsonSerializationException("unknown reply class " + a_sName);
				return type;
			}

			public Type BindToType(string a_sAssemblyName, string a_sTypeName)
			{
				return Resolve(a_sTypeName);
			}

			public void BindToName(Type a_Type, out string a_sAssemblyName, out string a_sTypeName)
			{
				a_sAssemblyName = null;
				a_sTypeName = a_Type.FullName;
			}
		}
	}
}
