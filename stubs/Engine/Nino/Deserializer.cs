// Stand-in for Nino's Deserializer: the tables are stored as UTF-8 JSON (kept readable), so this reads JSON
// into the public fields of the row classes, matching property names exactly; unknown properties are ignored.
using System.Text.Json;

namespace Nino.Serialization
{
    public static class Deserializer
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

        public static T Deserialize<T>(byte[] data)
        {
            return JsonSerializer.Deserialize<T>(data, _options);
        }
    }
}
