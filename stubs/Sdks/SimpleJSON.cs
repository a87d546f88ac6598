// Stand-in for SimpleJSON: only the members the game calls, handing the parsing on to
// System.Text.Json. A missing key gives null; a value reads as its text.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement element;

		JSONNode(JsonElement element) { this.element = element; }

		public static JSONNode Parse(string aJSON) { return new JSONNode(JsonDocument.Parse(aJSON).RootElement.Clone()); }

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement value;
				return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out value) ? new JSONNode(value) : null;
			}
		}

		public JSONNode this[int aIndex] { get { return new JSONNode(element[aIndex]); } }

		public int Count { get { return element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0; } }

		public static implicit operator string(JSONNode node)
		{
			if (node == null)
				return null;
			return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
		}
	}
}
