// Replaces the Conversion.Json (MiniJSON-style) helper, handing on to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Conversion
{
	// Objects are Dictionary<string, object>, arrays List<object>; numbers long when whole, else double.
	public static class Json
	{
		// The value, or null when the text is not JSON.
		public static object Decode(string json)
		{
			if (json == null) return null;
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
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		// JSON text of dictionaries, lists, strings, numbers, bools and null; anything else as its string.
		public static string Encode(object obj)
		{
			var options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			using (var stream = new MemoryStream())
			{
				using (var writer = new Utf8JsonWriter(stream, options))
					Write(writer, obj);
				return System.Text.Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void Write(Utf8JsonWriter w, object obj)
		{
			switch (obj)
			{
				case null: w.WriteNullValue(); break;
				case string s: w.WriteStringValue(s); break;
				case bool b: w.WriteBooleanValue(b); break;
				case char c: w.WriteStringValue(c.ToString()); break;
				case float f: w.WriteNumberValue(f); break;
				case double d: w.WriteNumberValue(d); break;
				case decimal m: w.WriteNumberValue(m); break;
				case int or long or short or sbyte or byte or ushort or uint:
					w.WriteNumberValue(System.Convert.ToInt64(obj, CultureInfo.InvariantCulture)); break;
				case ulong u: w.WriteNumberValue(u); break;
				case IDictionary dict:
					w.WriteStartObject();
					foreach (DictionaryEntry entry in dict)
					{
						w.WritePropertyName(entry.Key.ToString());
						Write(w, entry.Value);
					}
					w.WriteEndObject();
					break;
				case IEnumerable list:
					w.WriteStartArray();
					foreach (object item in list) Write(w, item);
					w.WriteEndArray();
					break;
				default: w.WriteStringValue(obj.ToString()); break;
			}
		}
	}
}
