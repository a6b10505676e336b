// Replaces the Conversion.Json (MiniJSON-style) helper, handing on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Conversion
{
	// Objects are Dictionary<string, object>; numbers long (every number the callers read is whole).
	public static class Json
	{
		// The value, or null when the text is not JSON.
		public static object Decode(string json)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToObject(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					return e.GetInt64();
				default:
					return null;
			}
		}

		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string Encode(object obj) { return JsonSerializer.Serialize(obj, s_Options); }
	}
}
