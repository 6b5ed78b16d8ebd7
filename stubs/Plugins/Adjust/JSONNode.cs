// Replacement of the attribution SDK's JSON reader (called members only), over LitJson.
using LitJson;

namespace com.adjust.sdk
{
    public class JSONNode
    {
        readonly JsonData data;

        JSONNode(JsonData data) { this.data = data; }

        public static JSONNode Parse(string json) { return new JSONNode(JsonMapper.ToObject(json)); }

        /// <summary>
        /// Returns this node even when it holds no array, where SimpleJSON's AsArray gives null
        /// then.
        /// </summary>
        public JSONNode AsArray { get { return this; } }
        public int Count { get { return data.Count; } }
        public JSONNode this[int index] { get { return new JSONNode(data[index]); } }
        public JSONNode this[string key] { get { return new JSONNode(data.Keys.Contains(key) ? data[key] : null); } }

        public static implicit operator string(JSONNode node)
        {
            return node == null || node.data == null ? null : node.data.IsString ? (string)node.data : node.data.ToJson();
        }
    }
}
