// Stand-in for SimpleJSON (JSON.Parse, node indexers, string conversion), handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement element;
		readonly bool present;

		internal JSONNode(JsonElement element, bool present) { this.element = element; this.present = present; }

		public JSONNode this[string key]
		{
			get { return present && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement e) ? new JSONNode(e, true) : new JSONNode(default, false); }
		}

		public JSONNode this[int index]
		{
			get { return present && element.ValueKind == JsonValueKind.Array && index < element.GetArrayLength() ? new JSONNode(element[index], true) : new JSONNode(default, false); }
		}

		public static implicit operator string(JSONNode node)
		{
			if (node == null || !node.present) return null;
			// An object or array node gives its raw JSON text in this stub, unlike SimpleJSON,
			// which gives an empty string.
			return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string json) { return new JSONNode(JsonDocument.Parse(json).RootElement, true); }
	}
}
