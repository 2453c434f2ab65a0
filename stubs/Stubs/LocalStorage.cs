// Stand-in for the Hanssens.Net LocalStorage package, which no registry here serves: a key-value
// store kept in memory, loaded from the named file when it exists and written to it as JSON by
// Persist.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Hanssens.Net
{
    public class LocalStorageConfiguration
    {
        public string Filename { get; set; }
    }

    public class LocalStorage
    {
        private readonly string path;
        private readonly Dictionary<string, JToken> values = new Dictionary<string, JToken>();

        public LocalStorage(LocalStorageConfiguration configuration)
        {
            path = configuration.Filename;
            if (File.Exists(path))
            {
                values = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(path)) ?? values;
            }
        }

        public bool Exists(string key) => values.ContainsKey(key);

        public T Get<T>(string key) => values[key].ToObject<T>();

        public void Store<T>(string key, T value) => values[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);

        public void Persist() => File.WriteAllText(path, JsonConvert.SerializeObject(values));
    }
}
