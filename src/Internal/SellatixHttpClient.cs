/*
 * Sends JSON POSTs and raw GETs to the configured endpoint and turns server failures into
 * exceptions. PostAsync serializes the request through ObjectContent and attaches the connection's
 * current access token. It reads the whole body as text, then checks the HTTP status and, for
 * successful statuses, the body's success flag before reading the typed response. An error
 * carrying the not-authorized code also raises OnUnAuthorized before the exception is thrown. One
 * HttpClient and one set of JSON settings serve every call until Dispose.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

namespace SELLATIX.ClientAPI.Internal
{
	internal sealed class SellatixHttpClient : IDisposable
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof(SellatixHttpClient).FullName);

		private readonly HttpClient http;
		private readonly ISellatixConnectionInternal connection;
		private readonly JsonSerializerSettings serializerSettings;

		public event EventHandler OnUnAuthorized;

		public SellatixHttpClient(ISellatixConnectionInternal connection)
		{
			this.connection = connection;
			// A non-empty proxy URL routes traffic through a WebProxy built from the connection
			// settings; otherwise the default handler is used. BaseAddress lets callers pass
			// relative paths such as /api/stdprice/calc.
			if (!string.IsNullOrEmpty(connection.ConnectionSettings.ProxyUrl))
			{
				var handler = new HttpClientHandler
				{
					UseProxy = true,
					Proxy = new WebProxy(connection.ConnectionSettings.ProxyUrl, connection.ConnectionSettings.ProxyBypassOnLocal, connection.ConnectionSettings.ProxyBypassList, connection.ConnectionSettings.ProxyCredentials)
				};

				http = new HttpClient(handler)
				{
					BaseAddress = new Uri(connection.ConnectionSettings.Endpoint.Uri)
				};
			}
			else
			{
				http = new HttpClient { BaseAddress = new Uri(connection.ConnectionSettings.Endpoint.Uri) };
			}
			// Dates are written in ISO form to whole seconds, with no fractional part.
			serializerSettings = new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.IsoDateFormat, DateFormatString = "yyyy-MM-ddTHH:mm:ssZ" };
		}

		public Task<TResponse> PostAsync<TResponse>(string uri, CancellationToken cancellationToken = default (CancellationToken), bool processErrorResponse = true, bool authorizeRequest = true) where TResponse : new()
		{
			// EmptyRequest has no properties, so the request body is {}.
			return PostAsync<EmptyRequest, TResponse>(uri, EmptyRequest.Value, cancellationToken, processErrorResponse, authorizeRequest);
		}

		public Task<TResponse> PostAsync<TRequest, TResponse>(string uri, TRequest request, CancellationToken cancellationToken = default (CancellationToken), bool processErrorResponse = true, bool authorizeRequest = true) where TResponse : new()
		{
			var content = new ObjectContent<TRequest>(request, serializerSettings);
			var post = new HttpRequestMessage(HttpMethod.Post, uri) { Content = content };
			if (authorizeRequest)
			{
				// The header is set on this request alone, so concurrent requests do not share it
				// and a request with authorizeRequest false carries no token.
				post.Headers.Authorization = new AuthenticationHeaderValue("Bearer", connection.AccessToken);
			}

			// Each Then wraps the next task, so the chain yields a task of a task of a task; the
			// two Unwrap calls flatten it to Task<TResponse>.
			return http.SendAsync(post, cancellationToken)
				.Then(response => response.Content.ReadAsStringAsync().Then(json =>
				{
					if (!response.IsSuccessStatusCode)
					{
						if (processErrorResponse)
						{
							// If the error body cannot be parsed, that exception is dropped here
							// and the generic HTTP failure below is thrown instead.
							Error error = null;
							try
							{
								error = JsonConvert.DeserializeObject<Error>(json, serializerSettings);
							}
							catch
							{
								error = null;
							}

							if (error != null)
							{
								Log.Error("POST {0} -> {1}", uri, error.ToFriendlyString());
								if (error.ErrorCode == ErrorCodes.E_NOT_AUTHORIZED)
								{
									OnUnAuthorized(this, EventArgs.Empty);
								}
								throw error.ToException();
							}
						}

						// {1:D} prints the status as its number, so a 404 reads "failed with HTTP
						// 404 'Not Found'".
						var message = string.Format("POST {0} failed with HTTP {1:D} '{2}'", uri, response.StatusCode, response.ReasonPhrase);
						Log.Error(message);
						throw new InvalidOperationException(message);
					}

					// A 2xx reply can still report failure through the body's success flag; with
					// processErrorResponse false this check is skipped.
					if (processErrorResponse && !JObject.Parse(json)["success"].Value<bool>())
					{
						var error = JsonConvert.DeserializeObject<Error>(json, serializerSettings);
						Log.Error("POST {0} -> {1}", uri, error.ToFriendlyString());
						throw error.ToException();
					}

					return response.Content.ReadAsAsync<TResponse>(serializerSettings);
				}))
				.Unwrap()
				.Unwrap();
		}

		public Task<byte[]> GetBytesAsync(string uri, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Sends no Authorization header and does no body error parsing; only the HTTP status
			// decides failure.
			return http.GetAsync(uri, cancellationToken).Then(response =>
			{
				if (!response.IsSuccessStatusCode)
				{
					var message = string.Format("GET {0} failed with HTTP {1:D} '{2}'", uri, response.StatusCode, response.ReasonPhrase);
					Log.Error(message);
					throw new InvalidOperationException(message);
				}

				return response.Content.ReadAsByteArrayAsync();
			}).Unwrap();
		}

		public void Dispose()
		{
			http.Dispose();
		}

		private sealed class EmptyRequest
		{
			public static readonly EmptyRequest Value = new EmptyRequest();
		}
	}
}
