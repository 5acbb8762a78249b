// Stand-in for the SimpleJSON plug-in, written from its caller (AppInitializer): parsing is handed
// on to System.Text.Json. A missing key gives a node that reads as a null string and as 0.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            // System.Text.Json rejects malformed text and throws a JsonException, even with
            // trailing commas and comments allowed, where SimpleJSON's own character-by-character
            // parser accepts looser input.
            var options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument document = JsonDocument.Parse(text, options))
            {
                return new JSONNode(document.RootElement.Clone());
            }
        }
    }

    public class JSONNode
    {
        private readonly JsonElement? value_;

        public JSONNode(JsonElement? value)
        {
            value_ = value;
        }

        public JSONNode this[string key]
        {
            get
            {
                if (value_ is JsonElement element && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement child))
                    return new JSONNode(child);
                return new JSONNode(null);
            }
        }

        public int AsInt
        {
            get
            {
                int.TryParse((string)this, out int number);
                return number;
            }
        }

        public static implicit operator string(JSONNode node)
        {
            if (node == null || !(node.value_ is JsonElement element) || element.ValueKind == JsonValueKind.Null)
                return null;
            return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
        }
    }
}
