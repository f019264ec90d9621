/*
 * Wraps one data feed of last instrument prices. The constructor registers the
 * "lastInstrumentPrices" feed on the connection once per API instance. Every SubscribeAsync call
 * then adds a listener to that same feed.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.LastInstrumentPrices
{
	/// <summary>
	/// Interacts with last instrument prices feed.
	/// </summary>
	[PublicAPI]
	public sealed class LastInstrumentPricesApi
	{
		private readonly Feed<LastInstrumentPriceContract, EmptyFilterParameters> feed;
		
		internal LastInstrumentPricesApi(DataFeedConnection dataFeedConnection)
		{
			feed = dataFeedConnection.RegisterFeed<LastInstrumentPriceContract, EmptyFilterParameters>("lastInstrumentPrices");
		}

		/// <summary>
		/// Subscribe to the last instrument prices feed.
		/// </summary>
		[PublicAPI]
		public Task<ISubscription<LastInstrumentPriceContract>> SubscribeAsync(ISubscriptionListener<LastInstrumentPriceContract> listener, string ticker = null)
		{
			// A null ticker is passed on unchanged. The feed has no filter parameters, so
			// EmptyFilterParameters.Default fills that slot. The identity lambda narrows the
			// result to the single-parameter ISubscription.
			return feed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default).Then<ISubscription<LastInstrumentPriceContract, EmptyFilterParameters>, ISubscription<LastInstrumentPriceContract>>(subscription => subscription);
		}
	}
}
