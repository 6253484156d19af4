// Stand-in for the Parse client's ParseQuery: fetches objects of one class from the server's data, the file ParseServer.json; offline, every fetch fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
    public class ParseQuery<T> where T : ParseObject
    {
        readonly string className;

        internal ParseQuery(string className)
        {
            this.className = className;
        }

        // The file holds {"ClassName": {"objectId": {fields}}}; an unknown class or id faults the task.
        public Task<T> GetAsync(string objectId)
        {
            return Task.Run(() =>
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                    throw new HttpRequestException("Parse: offline");
                string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ParseServer.json"));
                var server = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dictionary<string, JsonElement>>>>(json);
                if (!server.TryGetValue(className, out var objects) || !objects.TryGetValue(objectId, out var fields))
                    throw new KeyNotFoundException("Parse: no " + className + " object " + objectId);
                return (T)new ParseObject(fields);
            });
        }
    }
}
