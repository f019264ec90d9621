using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Http;

namespace SELLATIX.ClientAPI.DataFeed
{
    /// <summary>
    /// SignalR HTTP client that adds the bearer access token to every feed request.
    /// </summary>
    internal sealed class HttpClientWrapper : IHttpClient
    {
        private readonly IHttpClient inner;

        public HttpClientWrapper(IHttpClient inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Read on each request, so a new token applies to the next one.
        /// </summary>
        public string Token { get; set; }

        public void Initialize(IConnection connection) => inner.Initialize(connection);

        public Task<IResponse> Get(string url, Action<IRequest> prepareRequest, bool isLongRunning)
            => inner.Get(url, Authorize(prepareRequest), isLongRunning);

        public Task<IResponse> Post(string url, Action<IRequest> prepareRequest, IDictionary<string, string> postData, bool isLongRunning)
            => inner.Post(url, Authorize(prepareRequest), postData, isLongRunning);

        private Action<IRequest> Authorize(Action<IRequest> prepareRequest)
        {
            return request =>
            {
                prepareRequest?.Invoke(request);
                request.SetRequestHeaders(new Dictionary<string, string> { { "Authorization", "Bearer " + Token } });
            };
        }
    }
}
