using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;



namespace SELLATIX.ClientAPI.Documents.GenericTrades
{
	/// <summary>
	/// Обеощенные сделки, т.е. сделки любого горизонта, любого состояния и тд.
	/// </summary>
	[PublicAPI]
	public sealed class GenericTradesApi
	{
		/// <summary>
		/// Shares the generic FilterParameters type, so filters for this feed use stages, states,
		/// parties and dates rather than a trade id.
		/// </summary>
		private readonly Feed<GenericTradeContract, FilterParameters> feed;

		internal GenericTradesApi(DataFeedConnection dataFeedConnection)
		{
			// "genericTrades" must match the server's feed name, otherwise subscriptions receive
			// nothing.
			feed = dataFeedConnection.RegisterFeed
				<GenericTradeContract, FilterParameters>("genericTrades");
		}

		/// <param name="ticker">null для подписки сразу на все инструменты.</param>
		[PublicAPI]
		public System.Threading.Tasks.Task<ISubscription<GenericTradeContract, FilterParameters>> SubscribeAsync(
			ISubscriptionListener<GenericTradeContract> listener, string ticker = null, FilterParameters filter = null)
		{
			// A null ticker covers all instruments; the filter is sent as given, and null means no
			// filtering.
			return feed.SubscribeAsync(listener, ticker, filter);
		}
	}
}
