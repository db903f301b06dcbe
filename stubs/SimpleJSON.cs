// Stand-in for the SimpleJSON library (not served by NuGet): parsing is handed to System.Text.Json.
// A missing key or an index past the end gives a node whose Value is empty.
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        protected readonly JsonElement e;
        public JSONNode(JsonElement e) { this.e = e; }

        public JSONNode this[string key] => new JSONNode(e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out var v) ? v : default);
        public JSONNode this[int index] => new JSONNode(e.ValueKind == JsonValueKind.Array && index < e.GetArrayLength() ? e[index] : default);

        public string Value => e.ValueKind switch
        {
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number or JsonValueKind.True or JsonValueKind.False => e.GetRawText(),
            _ => string.Empty
        };

        public JSONArray AsArray => e.ValueKind == JsonValueKind.Array ? new JSONArray(e) : null;
    }

    public class JSONArray : JSONNode
    {
        public JSONArray(JsonElement e) : base(e) { }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON) => new JSONNode(JsonDocument.Parse(aJSON).RootElement);
    }
}
