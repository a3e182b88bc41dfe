// Stands in for GAMiniJSON.Json (the MiniJSON copy shipped with the Google Analytics plugin).
// A plain stand-in: Serialize and Deserialize are handed on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GAMiniJSON
{
	public static class Json
	{
		private static readonly JsonWriterOptions writerOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		/// <summary>
		/// Objects come back as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;, integers as
		/// long, other numbers as double. Null or malformed text gives null.
		/// </summary>
		public static object Deserialize(string json)
		{
			if (json == null) {
				return null;
			}
			try {
				using (JsonDocument document = JsonDocument.Parse(json)) {
					return toObject(document.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		private static object toObject(JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> map = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject()) {
					map[property.Name] = toObject(property.Value);
				}
				return map;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray()) {
					list.Add(toObject(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long integer;
				if (element.TryGetInt64(out integer)) {
					return integer;
				}
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		/// <summary>
		/// Writes dictionaries as objects, lists as arrays, numbers, strings, bools and null as
		/// themselves, and anything else as its ToString() text.
		/// </summary>
		public static string Serialize(object obj)
		{
			using (MemoryStream stream = new MemoryStream()) {
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, writerOptions)) {
					write(writer, obj);
				}
				return System.Text.Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		private static void write(Utf8JsonWriter writer, object value)
		{
			if (value == null) {
				writer.WriteNullValue();
			} else if (value is string) {
				writer.WriteStringValue((string)value);
			} else if (value is bool) {
				writer.WriteBooleanValue((bool)value);
			} else if (value is IDictionary) {
				writer.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)value) {
					writer.WritePropertyName(entry.Key.ToString());
					write(writer, entry.Value);
				}
				writer.WriteEndObject();
			} else if (value is IList) {
				writer.WriteStartArray();
				foreach (object item in (IList)value) {
					write(writer, item);
				}
				writer.WriteEndArray();
			} else if (value is float) {
				writer.WriteNumberValue((float)value);
			} else if (value is double) {
				writer.WriteNumberValue((double)value);
			} else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long) {
				writer.WriteNumberValue(Convert.ToInt64(value));
			} else {
				writer.WriteStringValue(value.ToString());
			}
		}
	}
}
