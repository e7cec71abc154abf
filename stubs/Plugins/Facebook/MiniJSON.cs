/*
 * Stands in for the Facebook SDK's MiniJSON: Deserialize gives Dictionary<string,object>,
 * List<object>, long or double, string, bool and null (null for text that is not JSON);
 * Serialize writes those (and int, float, arrays, lists) as JSON. Both hand on to System.Text.Json.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			try
			{
				using(JsonDocument doc = JsonDocument.Parse(json))
				{
					return ToObject(doc.RootElement);
				}
			}
			catch(JsonException)
			{
				return null;
			}
		}

		private static object ToObject(JsonElement e)
		{
			switch(e.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> dic = new Dictionary<string, object>();
				foreach(JsonProperty p in e.EnumerateObject()) dic[p.Name] = ToObject(p.Value);
				return dic;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach(JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				if(e.TryGetInt64(out l)) return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}
	}
}
