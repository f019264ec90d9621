/*
 * Reads an HTTP body as a string, then uses Then to deserialize that string into T with
 * Newtonsoft.Json and the caller's serializer settings.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Internal
{
    internal static class HttpContentExtensions
    {
        public static Task<T> ReadAsAsync<T>(this HttpContent content, JsonSerializerSettings serializerSettings)
        {
            return content.ReadAsStringAsync().Then(json => JsonConvert.DeserializeObject<T>(json, serializerSettings));
        }
    }
}
