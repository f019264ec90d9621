/*
 * Gives access to trade termination reports through HTTP calls under /api/tradeTerminationReport/,
 * together with a live data feed.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;



namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeTerminationReports
{
	/// <summary>
	/// Отчеты об итоговой сделке.
	/// </summary>
	[PublicAPI]
	public sealed class TradeTerminationReportsApi : DocumentCollection<
		TradeTerminationReportContract, FilterParameters>
	{
		/// <summary>
		/// Registers the "tradeTerminationReports" feed on the given connection each time an
		/// instance is constructed.
		/// </summary>
		internal TradeTerminationReportsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
			: base(http, "/api/tradeTerminationReport/", dataFeedConnection.RegisterFeed<TradeTerminationReportContract, FilterParameters>("tradeTerminationReports"))
		{
		}
	}
}
