using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json.Linq;
using NLog;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.DataFeed
{
    /// <summary>
    /// One named feed over its hub proxy: routes the server's row messages to the listener of each
    /// ticker and subscribes every live subscription again after a reconnect.
    /// </summary>
    internal sealed class Feed<T, TFilter> : IFeed
        where T : class
        where TFilter : class, new()
    {
        private static readonly Logger Log = LogManager.GetLogger(typeof(Feed<T, TFilter>).FullName);

        // The feed protocol: hub methods the client invokes and the ones the server calls back.
        private const string SubscribeMethod = "subscribe";
        private const string UpdateMethod = "update";
        private const string UnsubscribeMethod = "unsubscribe";
        private const string AddMessage = "add";
        private const string UpdateMessage = "update";
        private const string RemoveMessage = "remove";
        private const string EndOfStreamMessage = "eos";
        private const string ResetMessage = "reset";

        private readonly string name;
        private readonly IHubProxy proxy;
        private readonly bool enableFeedMessageTracing;
        private readonly ConcurrentDictionary<string, Subscription> subscriptions = new ConcurrentDictionary<string, Subscription>();

        public Feed(string name, IHubProxy proxy, bool enableFeedMessageTracing)
        {
            this.name = name;
            this.proxy = proxy;
            this.enableFeedMessageTracing = enableFeedMessageTracing;

            proxy.On<string, string, JToken>(AddMessage, (ticker, id, row) => Dispatch(AddMessage, ticker, id, row, l => l.Add(ticker, id, row.ToObject<T>())));
            proxy.On<string, string, JToken>(UpdateMessage, (ticker, id, row) => Dispatch(UpdateMessage, ticker, id, row, l => l.Update(ticker, id, row.ToObject<T>())));
            proxy.On<string, string>(RemoveMessage, (ticker, id) => Dispatch(RemoveMessage, ticker, id, null, l => l.Remove(ticker, id)));
            proxy.On<string>(EndOfStreamMessage, ticker => Dispatch(EndOfStreamMessage, ticker, null, null, l => l.EndOfStream(ticker)));
            proxy.On<string>(ResetMessage, ticker => Dispatch(ResetMessage, ticker, null, null, l => l.Reset(ticker)));
        }

        /// <summary>
        /// True where the feed has filter parameters to change.
        /// </summary>
        public bool SupportsUpdate => typeof(TFilter) != typeof(EmptyFilterParameters);

        public Task<ISubscription<T, TFilter>> SubscribeAsync(ISubscriptionListener<T> listener, string ticker, TFilter filter)
        {
            var subscription = new Subscription(this, listener, ticker ?? Guid.NewGuid().ToString("N"), filter);
            // Registered before the call, since the server may send rows before it answers. The
            // server knows a subscription by its ticker, so the ticker of a live one is refused.
            if (!subscriptions.TryAdd(subscription.Ticker, subscription))
                throw new InvalidOperationException("Ticker " + subscription.Ticker + " is already subscribed on feed " + name);
            try
            {
                return proxy.Invoke(SubscribeMethod, subscription.Ticker, filter)
                    .Catch(e => subscriptions.TryRemove(subscription.Ticker, out _))
                    .Then(() => (ISubscription<T, TFilter>)subscription);
            }
            catch
            {
                // SignalR refuses the call at once while the feed is not connected.
                subscriptions.TryRemove(subscription.Ticker, out _);
                throw;
            }
        }

        public Task OnReconnectedAsync()
        {
            return Task.WhenAll(subscriptions.Values.ToArray().Select(subscription =>
            {
                subscription.Listener.Reset(subscription.Ticker);
                return proxy.Invoke(SubscribeMethod, subscription.Ticker, subscription.Filter);
            }));
        }

        private void Dispatch(string message, string ticker, string id, JToken row, Action<ISubscriptionListener<T>> deliver)
        {
            if (enableFeedMessageTracing)
                Log.Debug("{0} <- {1}({2}, {3}) {4}", name, message, ticker, id, row);

            if (ticker != null && subscriptions.TryGetValue(ticker, out var subscription))
                deliver(subscription.Listener);
        }

        private sealed class Subscription : ISubscription<T, TFilter>
        {
            private readonly Feed<T, TFilter> feed;

            public Subscription(Feed<T, TFilter> feed, ISubscriptionListener<T> listener, string ticker, TFilter filter)
            {
                this.feed = feed;
                Listener = listener;
                Ticker = ticker;
                Filter = filter;
            }

            public ISubscriptionListener<T> Listener { get; }

            public string Ticker { get; }

            public TFilter Filter { get; private set; }

            public bool SupportsUpdate => feed.SupportsUpdate;

            public Task UpdateAsync(TFilter filter)
            {
                return feed.proxy.Invoke(UpdateMethod, Ticker, filter).Then(() => { Filter = filter; });
            }

            public void Dispose()
            {
                // Only this subscription is removed. While the feed is down SignalR refuses the call at
                // once, and the server has no subscription left to end.
                if (((ICollection<KeyValuePair<string, Subscription>>)feed.subscriptions).Remove(new KeyValuePair<string, Subscription>(Ticker, this)))
                    try { feed.proxy.Invoke(UnsubscribeMethod, Ticker); } catch (InvalidOperationException) { }
            }
        }
    }
}
