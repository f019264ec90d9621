using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Http;
using Microsoft.AspNet.SignalR.Client.Transports;
using NLog;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.DataFeed
{
	/// <summary>
	/// Owns the SignalR hub connection for the data feed, maps its state onto the SELLATIX connection
	/// and retries after a 401 by refreshing the access token.
	/// </summary>
	internal sealed class DataFeedConnection : IDisposable
	{
		public static readonly Logger Log = LogManager.GetLogger(typeof(DataFeedConnection).FullName);

		private readonly ISellatixConnectionInternal sellatixConnection;
		private readonly HttpClientWrapper httpClient;
		private readonly HubConnection connection;
		/// <summary>
		/// Keyed by hub name; registering the same name again replaces the earlier feed.
		/// </summary>
		private readonly Dictionary<string, IFeed> adapters = new Dictionary<string, IFeed>();

		public DataFeedConnection(ISellatixConnectionInternal sellatixConnection)
		{
			this.sellatixConnection = sellatixConnection;
			this.httpClient = new HttpClientWrapper(new DefaultHttpClient());

			// The hub URL is the endpoint URI with "/api/feed" appended, so the endpoint should
			// not end in a slash.
			this.connection = new HubConnection(sellatixConnection.ConnectionSettings.Endpoint.Uri + "/api/feed");

			if (!String.IsNullOrEmpty(sellatixConnection.ConnectionSettings.ProxyUrl))
				this.connection.Proxy = new System.Net.WebProxy(
					sellatixConnection.ConnectionSettings.ProxyUrl,
					sellatixConnection.ConnectionSettings.ProxyBypassOnLocal,
					sellatixConnection.ConnectionSettings.ProxyBypassList,
					sellatixConnection.ConnectionSettings.ProxyCredentials
				);
			
			// Tracing is opt-in because every level is written to the log.
			if (sellatixConnection.ConnectionSettings.EnableSignalRTracing)
			{
				this.connection.TraceLevel = TraceLevels.All;
				this.connection.TraceWriter = new LogTraceWriter();
			}

			this.connection.StateChanged += OnConnectionStateChanged;
			this.connection.Reconnecting += OnConnectionReconnecting;
			this.connection.Reconnected += OnConnectionReconnected;
			this.connection.Error += OnConnectionError;
		}

		/// <summary>
		/// Must be called before the first ConnectAsync, since SignalR hub proxies cannot be added
		/// to a started connection.
		/// </summary>
		public Feed<T, TFilter> RegisterFeed<T, TFilter>(string name)
			where T : class
			where TFilter : class, new()
		{
			var connectionProxy = this.connection.CreateHubProxy(name);
			var adapter = new Feed<T, TFilter>(name, connectionProxy, this.sellatixConnection.ConnectionSettings.EnableFeedMessageTracing);
			this.adapters[name] = adapter;

			return adapter;
		}

		public Task ConnectAsync()
		{
			// The token is read on each connect, so a token refreshed after a 401 is used by the
			// new transports.
			this.httpClient.Token = this.sellatixConnection.AccessToken;

			var clientTransports = new List<IClientTransport>();

			// Transports are tried in the order added, long polling first, and only those whose
			// flag is set in the settings.
			if ((this.sellatixConnection.ConnectionSettings.Transports & DataFeedTransport.LongPolling) != 0)
				clientTransports.Add(new LongPollingTransport(this.httpClient));

			if ((this.sellatixConnection.ConnectionSettings.Transports & DataFeedTransport.ServerSentEvents) != 0)
				clientTransports.Add(new ServerSentEventsTransport(this.httpClient));

			if ((this.sellatixConnection.ConnectionSettings.Transports & DataFeedTransport.WebSockets) != 0)
				clientTransports.Add(new WebSocketTransport(this.httpClient));
			
			// If no transport flag is set, the list is empty and the start has nothing to try.
			var autoTransport = new AutoTransport(this.httpClient, clientTransports);

			// A live connection is stopped first so that Start can run again with the new token.
			if (this.connection.State == ConnectionState.Connected) this.connection.Stop();

			return this.connection
				.Start(autoTransport)
				.ContinueWith(t => t.GetAwaiter().GetResult());
		}

		private void OnConnectionStateChanged(StateChange change)
		{
			switch (change.NewState)
			{
				case ConnectionState.Connecting:
					this.sellatixConnection.FeedConnectionState = SellatixConnectionState.Connecting;
					break;

				case ConnectionState.Connected:
					this.sellatixConnection.FeedConnectionState = SellatixConnectionState.Connected;
					break;

				case ConnectionState.Reconnecting:
					this.sellatixConnection.FeedConnectionState = SellatixConnectionState.Reconnecting;
					break;

				case ConnectionState.Disconnected:
					this.sellatixConnection.FeedConnectionState = SellatixConnectionState.Disconnected;
					break;

				// Any state SignalR adds later throws here rather than being silently ignored.
				default:
					throw new ArgumentOutOfRangeException();
			}

			// On each connect the token is copied again and every feed is told to resubscribe; after
			// a reconnect the Reconnected event does that, so it is not done twice.
			if (change.NewState == ConnectionState.Connected)
			{
				this.httpClient.Token = this.sellatixConnection.AccessToken;
				if (change.OldState != ConnectionState.Reconnecting)
					this.OnConnectionReconnected();
			}
		}

		private void OnConnectionReconnecting()
		{
		}

		private void OnConnectionReconnected()
		{
			// The array is sized from the dictionary, so feeds must not be registered while this
			// loop runs.
			var tasks = new Task[this.adapters.Count];
			var index = 0;
			foreach (var adapter in this.adapters.Values)
				tasks[index++] = adapter.OnReconnectedAsync();

			// Waiting runs on a separate task so the SignalR event thread is not blocked; a failed
			// resubscribe is handled as a connection error.
			Task.Factory.StartNew(() => Task.WaitAll(tasks))
				.ContinueWith(t => this.HandleConnectionError(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
		}

		private void OnConnectionError(Exception e)
		{
			// The connection is stopped before handling so that a retry starts from a clean state.
			this.connection.Stop();
			HandleConnectionError(e);
		}

		/// <summary>
		/// async void: failures inside must be caught here, since no caller can observe them.
		/// </summary>
		private async void HandleConnectionError(Exception e, bool allowHttpExceptions = true)
		{
			var ae = e as AggregateException;
			if (ae != null)
			{
				// Each inner exception is handled separately, so one aggregate with two 401s
				// triggers two refreshes.
				foreach (var exception in ae.InnerExceptions)
					this.HandleConnectionError(exception, true);

				return;
			}

			if (allowHttpExceptions)
			{
				var httpEx = e as HttpClientException;
				// Only a 401 triggers a token refresh and reconnect; every other error goes
				// straight to the feed error event. SignalR leaves Response null when a POST
				// (connect, poll, send) fails, and gives the response only as the message text
				// ("StatusCode: 401, ..."), so a 401 is read from there too.
				if (httpEx?.Response?.StatusCode == System.Net.HttpStatusCode.Unauthorized || httpEx?.Message.StartsWith("StatusCode: 401,") == true)
				{
					try
					{
						Log.Warn("Got HTTP 401, will try to refresh access token");

						await this.sellatixConnection.RefreshAccessToken();

						Log.Debug("Access token is refreshed, reconnecting data feed...");

						await this.ConnectAsync();

						Log.Debug("Data feed reconnected");
					}
					catch (Exception e2)
					{
						Log.Error(e2, "Failed to handle HTTP 401 in Data Feed");
						// Passing false stops a failed refresh from looping into another refresh
						// attempt.
						this.HandleConnectionError(e2, false);
					}

					return;
				}
			}

			Log.Error(e, "Got an exception in Data Feed");

			this.sellatixConnection.RaiseFeedError(e);
		}

		public void Dispose() => this.connection.Stop();
	}
}
