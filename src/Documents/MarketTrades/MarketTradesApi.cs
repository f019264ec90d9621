using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Internal;



namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
	/// <summary>
	/// Рыночные сделки.
	/// </summary>
	[PublicAPI]
	public sealed class MarketTradesApi
	{
		/// <summary>
		/// All requests go through this shared client, so base address, authentication and error
		/// handling come from whoever constructs this API.
		/// </summary>
		private readonly SellatixHttpClient http;
		/// <summary>
		/// Registered once per instance under the name "marketTrades"; every subscription made
		/// through this class shares that one feed.
		/// </summary>
		private readonly Feed<MarketTradeContract, FilterParameters> feed;

		internal MarketTradesApi(SellatixHttpClient http,
			DataFeedConnection dataFeedConnection)
		{
			this.http = http;
			// The feed name is the key the data feed connection uses to route messages, so it must
			// match what the server publishes for market trades.
			feed = dataFeedConnection.RegisterFeed
				<MarketTradeContract, FilterParameters>("marketTrades");
		}

		/// <param name="ticker">null для подписки сразу на все инструменты.</param>
		[PublicAPI]
		public Task<ISubscription<MarketTradeContract, FilterParameters>> SubscribeAsync(
			ISubscriptionListener<MarketTradeContract> listener, string ticker = null,
			FilterParameters filter = null)
		{
			// A null ticker subscribes to every instrument, and a null filter applies no extra
			// selection beyond the ticker.
			return feed.SubscribeAsync(listener, ticker, filter);
		}

		/// <summary>
		/// Возвращает сделку по Id.
		/// </summary>
		/// <param name="id">Id сделки.</param>
		/// <param name="include">Признак включения полей <see cref="MarketTradeContract.Content" /> и <see cref="MarketTradeContract.XmlExists" /> в запрос.
		/// <para />
		/// Если <see cref="MarketTradeContract.XmlExists" />== true, то значение xml-представления надо искать в поле <see cref="MarketTradeContract.Content" />. 
		/// Таким образом, в запрос необходимо включать поля, только когда они действительно надо заполнить. По умолчанию - <b>не включать</b>.
		/// </param>
		[PublicAPI]
		public Task<MarketTradeContract> GetAsync(
			int id, ContentInclusionMode? include = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			// When include is null the request leaves content inclusion unset, so Content may come
			// back empty while XmlExists is still true.
			return http.PostAsync<GetMarketTradesRequest, GetMarketTradesResponse>(
				"/api/marketTrade/get",
				new GetMarketTradesRequest
				{
					Id = id,
					IncludeContent = include,
				}, cancellationToken)
				.Then(e => e.Trade);
		}

		/// <summary>
		/// Создает котировку на основе параметров объекта рыночной сделки с указанным id.
		/// </summary>
		/// <param name="id">Id рыночной сделки.</param>
		/// <returns>Данные созданной котировки.</returns>
		[PublicAPI]
		public Task<QuoteContract> CreateQuoteAsync(
			int id, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Only the market trade id is sent; the quote's parameters are taken from that trade
			// on the server side.
			return http.PostAsync<CreateQuoteRequest, CreateQuoteResponse>(
				"/api/marketTrade/createQuote",
				new CreateQuoteRequest
				{
					Id = id,
				}, cancellationToken)
				.Then(e => e.Quote);
		}
	}
}
