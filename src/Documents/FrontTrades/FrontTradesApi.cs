/*
 * Serves front trade documents through the generic document facade under /api/frontTrade/.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Internal;



namespace SELLATIX.ClientAPI.Documents.FrontTrades
{
	/// <summary>
	/// Фронтальные сделки.
	/// </summary>
	[PublicAPI]
	public sealed class FrontTradesApi : DocumentApiFacade<FrontTradeContract>
	{
		/// <summary>
		/// Takes only the HTTP client, so no data feed is registered.
		/// </summary>
		internal FrontTradesApi(SellatixHttpClient http)
            : base(http, "/api/frontTrade/")
		{
		}
	}
}
