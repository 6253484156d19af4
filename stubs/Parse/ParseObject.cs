// Stand-in for the Parse client's ParseObject: a stored object's fields, as read from the server's data (ParseServer.json).
using System.Collections.Generic;
using System.Text.Json;

namespace Parse
{
    public class ParseObject
    {
        readonly Dictionary<string, JsonElement> fields;

        internal ParseObject(Dictionary<string, JsonElement> fields)
        {
            this.fields = fields;
        }

        public static ParseQuery<ParseObject> GetQuery(string className)
        {
            return new ParseQuery<ParseObject>(className);
        }

        public T Get<T>(string key)
        {
            return fields[key].Deserialize<T>();
        }
    }
}
