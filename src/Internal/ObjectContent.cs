/*
 * Serializes a value to compact UTF-8 JSON once, in the constructor, and serves those fixed bytes
 * as an HTTP request body whose length is known before sending.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Internal
{
	internal sealed class ObjectContent<T> : HttpContent
	{
		private readonly byte[] buffer;

		public ObjectContent(T obj, JsonSerializerSettings serializerSettings)
		{
			var json = JsonConvert.SerializeObject(obj, Formatting.None, serializerSettings);
			// The length counts bytes, not characters: a body holding one "é" is 1 character but 2
			// bytes, so Content-Length must come from this array.
			buffer = Encoding.UTF8.GetBytes(json);
			Headers.ContentType = new MediaTypeHeaderValue("application/json");
		}

		protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
		{
			stream.Write(buffer, 0, buffer.Length);
			return TaskExt.Completed;
		}

		protected override bool TryComputeLength(out long length)
		{
			length = buffer.Length;
			return true;
		}
	}
}
