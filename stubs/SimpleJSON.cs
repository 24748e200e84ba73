// Stand-in for the SimpleJSON parser: JSON.Parse and the JSONNode/JSONArray readers the scripts use,
// with the parsing handed on to System.Text.Json. A missing key or index gives an empty node
// (0, "", an empty array).
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		internal JsonElement element;

		internal JSONNode(JsonElement element) { this.element = element; }

		/// <summary>
		/// Both indexers here only read, while the JSONNode indexers in SimpleJSON can also set
		/// values.
		/// </summary>
		public JSONNode this[string key]
		{
			get
			{
				return new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement value) ? value : default(JsonElement));
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				bool inside = element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength();
				return new JSONNode(inside ? element[index] : default(JsonElement));
			}
		}

		public JSONArray AsArray { get { return new JSONArray(element); } }

		public double AsDouble
		{
			get
			{
				if (element.ValueKind == JsonValueKind.Number) return element.GetDouble();
				return double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? d : 0.0;
			}
		}

		public int AsInt { get { return (int)AsDouble; } }

		public string Value
		{
			get
			{
				switch (element.ValueKind)
				{
				case JsonValueKind.String: return element.GetString();
				case JsonValueKind.Number:
				case JsonValueKind.True:
				case JsonValueKind.False: return element.GetRawText();
				default: return string.Empty;
				}
			}
		}

		public static implicit operator string(JSONNode node) { return node == null ? null : node.Value; }
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(JsonElement element) : base(element) { }

		public int Count { get { return element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0; } }
	}

	public static class JSON
	{
		public static JSONNode Parse(string text) { return new JSONNode(JsonDocument.Parse(text).RootElement.Clone()); }
	}
}
