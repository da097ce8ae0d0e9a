// Stand-in for the Facebook SDK's MiniJSON (Facebook.MiniJSON.Json): NMUnityController reads the native side's extra data with it.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON {
	public static class Json {
		// As MiniJSON gives it: objects as Dictionary<string, object>, arrays as List<object>,
		// whole numbers as long, other numbers as double; null for a text that is not JSON.
		public static object Deserialize(string json) {
			if (json == null)
				return null;
			try {
				using (JsonDocument doc = JsonDocument.Parse(json))
					return Value(doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object Value(JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var dict = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					dict[p.Name] = Value(p.Value);
				return dict;
			case JsonValueKind.Array:
				var list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(Value(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
