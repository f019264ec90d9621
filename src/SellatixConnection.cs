/*
 * Builds one HTTP client and one data feed connection from validated settings, passes them to API
 * objects that are created once and exposed as properties, and tracks authorization and feed
 * state. ConnectAsync asks the settings' credential for a token through the HTTP client, stores
 * it, sets AuthState to Connected and then connects the feed; its Catch handler clears the token
 * and resets AuthState. The HTTP client and feed connection both receive this object, which
 * implements ISellatixConnectionInternal to give them settings, the access token, token refresh,
 * feed state updates and error reporting. AuthState and FeedConnectionState raise their change
 * events only when the value actually differs.
 */
using JetBrains.Annotations;
using SELLATIX.ClientAPI.Accounts;
using SELLATIX.ClientAPI.Alerts;
using SELLATIX.ClientAPI.Calendar;
using SELLATIX.ClientAPI.Certificates;
using SELLATIX.ClientAPI.Chat;
using SELLATIX.ClientAPI.ClientsList;
using SELLATIX.ClientAPI.CurrencyQuotes;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Dictionaries;
using SELLATIX.ClientAPI.Documents.BackTrades;
using SELLATIX.ClientAPI.Documents.CrossTrades;
using SELLATIX.ClientAPI.Documents.FinalTrades;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeAmendments;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeExecutionReports;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeTerminationReports;
using SELLATIX.ClientAPI.Documents.FrontTrades;
using SELLATIX.ClientAPI.Documents.GenericTrades;
using SELLATIX.ClientAPI.Documents.MarketTrades;
using SELLATIX.ClientAPI.Documents.MasterAgreements.Drafts;
using SELLATIX.ClientAPI.Documents.MasterAgreements.Records;
using SELLATIX.ClientAPI.Documents.MiddleTrades;
using SELLATIX.ClientAPI.Documents.QuoteReplies;
using SELLATIX.ClientAPI.Documents.QuoteRequests;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Documents.Templates.Drafts;
using SELLATIX.ClientAPI.Documents.Templates.Records;
using SELLATIX.ClientAPI.Documents.Workflows;
using SELLATIX.ClientAPI.Instruments;
using SELLATIX.ClientAPI.Internal;
using SELLATIX.ClientAPI.InstrumentClasses;
using SELLATIX.ClientAPI.LastInstrumentPrices;
using SELLATIX.ClientAPI.Limits;
using SELLATIX.ClientAPI.LoanTerms;
using SELLATIX.ClientAPI.Logs;
using SELLATIX.ClientAPI.MarketSectors;
using SELLATIX.ClientAPI.Parties;
using SELLATIX.ClientAPI.PartyIdentifierTypes;
using SELLATIX.ClientAPI.Positions;
using SELLATIX.ClientAPI.Roles;
using SELLATIX.ClientAPI.Security;
using SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts;
using SELLATIX.ClientAPI.SettlementSchemes.SettlementAccounts;
using SELLATIX.ClientAPI.SettlementSchemes.Schemes;
using SELLATIX.ClientAPI.StandardPrices;
using SELLATIX.ClientAPI.SystemManagement;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI
{
    [PublicAPI]
    public sealed class SellatixConnection : ISellatixConnectionInternal, IDisposable
    {
        /// <summary>
        /// Validated in the constructor before it is stored. It is also handed out through
        /// ISellatixConnectionInternal.ConnectionSettings, and its Credential performs
        /// authorization in ConnectAsync.
        /// </summary>
        private readonly SellatixConnectionSettings settings;
        /// <summary>
        /// Shared by most API objects. It is constructed with this connection and disposed in
        /// Dispose before the feed connection.
        /// </summary>
        private readonly SellatixHttpClient httpClient;
        /// <summary>
        /// Passed to the API objects that take feed data. ConnectAsync and ReconnectFeedAsync both
        /// start it, and Dispose disposes it last.
        /// </summary>
        private readonly DataFeedConnection dataFeedConnection;

        /// <summary>
        /// Every write goes through the AuthState property, so AuthStateChanged fires on each real
        /// change. It starts at the enum's default value.
        /// </summary>
        private AuthState authState;
        /// <summary>
        /// Written only through FeedConnectionState, either directly or through the internal
        /// interface setter, so each change raises FeedConnectionStateChanged.
        /// </summary>
        private SellatixConnectionState feedConnectionState;
        /// <summary>
        /// Null until ConnectAsync succeeds, and set back to null if the connect chain fails.
        /// RefreshAccessTokenAsync replaces it, while the unauthorized handler and Dispose leave it
        /// in place; IsAuthorized depends only on this field.
        /// </summary>
        private AuthorizationToken authorizationToken;

        #region Singletons

        /// <summary>
        /// Each API object in this region is built once in the constructor and is only read
        /// afterwards, through its matching property.
        /// </summary>
        private readonly WorkflowsApi workflowsApi;
        private readonly MarketSectorsApi marketSectorsApi;
        private readonly InstrumentClassesApi instrumentClassesApi;
        private readonly InstrumentsApi instrumentApi;
        private readonly LoanTermsApi loanTermsApi;
        private readonly PartiesApi partiesApi;
        private readonly AccountsApi accountsApi;
        private readonly PublicAccountsApi publicAccountsApi;
        private readonly CertificatesApi certificatesApi;
        private readonly AlertsApi alertsApi;
        private readonly CalendarApi calendarApi;
        private readonly ChatApi chatApi;
        private readonly DictionariesApi dictionariesApi;
        private readonly LastInstrumentPricesApi lastInstrumentPricesApi;
        private readonly LogsApi logsApi;
        private readonly PartyIdentifierTypesApi partyIdentifierTypesApi;
        private readonly PositionsApi positionsApi;
        private readonly RolesApi rolesApi;
        private readonly DepoAccountsApi depoAccountsApi;
        private readonly SettlementAccountsApi settlementAccountsApi;
        private readonly SettlementSchemesApi settlementSchemesApi;
        private readonly CurrencyQuotesApi currencyQuotesApi;
        private readonly ClientsListApi clientsListApi;
        private readonly StandardPricesApi standardPricesApi;
        private readonly SystemManagerApi systemManagerApi;

        #region Documents

        private readonly BackTradeApi backTradeApi;
        private readonly CrossTradeApi crossTradeApi;
        private readonly TradeAmendmentsApi tradeAmendmentsApi;
        private readonly TradeTerminationReportsApi tradeTerminationReportsApi;
        private readonly TradeExecutionReportsApi tradeExecutionReportsApi;
        private readonly FinalTradesApi finalTradesApi;
        private readonly FrontTradesApi frontTradesApi;
        private readonly GenericTradesApi genericTradesApi;
        private readonly MarketTradesApi marketTradesApi;
        private readonly MasterAgreementDraftsApi masterAgreementDraftsApi;
        private readonly MasterAgreementRecordsApi masterAgreementRecordsApi;
        private readonly MiddleTradesApi middleTradesApi;
        private readonly QuoteRepliesApi quoteRepliesApi;
        private readonly QuoteRequestsApi quoteRequestsApi;
        private readonly QuoteApi quoteApi;
        private readonly TemplateDraftsApi templateDraftsApi;
        private readonly TemplateRecordsApi templateRecordsApi;
        
        #endregion

        private readonly LimitsApi limitsApi;
        
        #endregion        
        
        /// <summary>
        /// Validate runs before anything else is built. The HTTP client and feed connection are
        /// created next because every API object takes one or both of them, and the unauthorized
        /// handler is attached last.
        /// </summary>
        [PublicAPI]
        public SellatixConnection(SellatixConnectionSettings settings)
        {            
            settings.Validate();
            this.settings = settings;

            httpClient = new SellatixHttpClient(this);
            dataFeedConnection = new DataFeedConnection(this);

            #region Singletons

            workflowsApi = new WorkflowsApi(httpClient);
            marketSectorsApi = new MarketSectorsApi(httpClient);
            instrumentClassesApi = new InstrumentClassesApi(httpClient);
            instrumentApi = new InstrumentsApi(httpClient);
            loanTermsApi = new LoanTermsApi(httpClient);
            partiesApi = new PartiesApi(httpClient, dataFeedConnection);
            accountsApi = new AccountsApi(httpClient, dataFeedConnection);
            publicAccountsApi = new PublicAccountsApi(httpClient, dataFeedConnection);
            certificatesApi = new CertificatesApi(httpClient, dataFeedConnection);
            alertsApi = new AlertsApi(httpClient, dataFeedConnection);
            calendarApi = new CalendarApi(httpClient);
            chatApi = new ChatApi(httpClient, dataFeedConnection);
            dictionariesApi = new DictionariesApi(httpClient);
            // Receives only the feed connection and no HTTP client, as does GenericTradesApi
            // below.
            lastInstrumentPricesApi = new LastInstrumentPricesApi(dataFeedConnection);
            logsApi = new LogsApi(httpClient, dataFeedConnection);
            partyIdentifierTypesApi = new PartyIdentifierTypesApi(httpClient);
            positionsApi = new PositionsApi(httpClient, dataFeedConnection);
            rolesApi = new RolesApi(httpClient);
            depoAccountsApi = new DepoAccountsApi(httpClient, dataFeedConnection);
            settlementAccountsApi = new SettlementAccountsApi(httpClient, dataFeedConnection);
            settlementSchemesApi = new SettlementSchemesApi(httpClient, dataFeedConnection);
            currencyQuotesApi = new CurrencyQuotesApi(httpClient);
            clientsListApi = new ClientsListApi(httpClient, dataFeedConnection);
            standardPricesApi = new StandardPricesApi(httpClient);
            systemManagerApi = new SystemManagerApi(httpClient);

            #region Documents

            tradeAmendmentsApi = new TradeAmendmentsApi(httpClient, dataFeedConnection);
            tradeTerminationReportsApi = new TradeTerminationReportsApi(httpClient, dataFeedConnection);
            tradeExecutionReportsApi = new TradeExecutionReportsApi(httpClient, dataFeedConnection);
            finalTradesApi = new FinalTradesApi(httpClient);
            backTradeApi = new BackTradeApi(httpClient);
            crossTradeApi = new CrossTradeApi(httpClient);
            frontTradesApi = new FrontTradesApi(httpClient);
            genericTradesApi = new GenericTradesApi(dataFeedConnection);
            marketTradesApi = new MarketTradesApi(httpClient, dataFeedConnection);
            masterAgreementDraftsApi = new MasterAgreementDraftsApi(httpClient, dataFeedConnection);
            masterAgreementRecordsApi = new MasterAgreementRecordsApi(httpClient, dataFeedConnection);
            middleTradesApi = new MiddleTradesApi(httpClient);
            quoteRepliesApi = new QuoteRepliesApi(httpClient);
            quoteRequestsApi = new QuoteRequestsApi(httpClient, dataFeedConnection);
            quoteApi = new QuoteApi(httpClient, dataFeedConnection);
            templateDraftsApi = new TemplateDraftsApi(httpClient, dataFeedConnection);
            templateRecordsApi = new TemplateRecordsApi(httpClient, dataFeedConnection);
            
            #endregion 
                        
            limitsApi = new LimitsApi(httpClient, dataFeedConnection);
            
            #endregion            

            // When the HTTP client raises OnUnAuthorized, both states drop to Disconnected, and
            // each raises its change event only if it was not already Disconnected. The stored
            // token is kept, so IsAuthorized still reports true.
            httpClient.OnUnAuthorized += (sender, args) =>
            {
                AuthState = AuthState.Disconnected;
                FeedConnectionState = SellatixConnectionState.Disconnected;
            };
        }
        
        /// <summary>
        /// The setter is private, so only this class changes the value. Example: going from
        /// Disconnected to Connected raises AuthStateChanged with Disconnected as the old state and
        /// Connected as the new one, while setting Connected again while already Connected raises
        /// nothing.
        /// </summary>
        [PublicAPI]
        public AuthState AuthState
        {
            [System.Diagnostics.DebuggerStepThrough]
            get => authState;

            private set
            {
                if (authState != value)
                {
                    // The old value is captured before the overwrite so the event can report both
                    // sides of the change.
                    var prev = authState;
                    authState = value;
                    RaiseAuthStateChanged(prev, value);
                }
            }
        }

        /// <summary>
        /// Follows the same compare-then-raise rule as AuthState, but it can also be set through
        /// ISellatixConnectionInternal.FeedConnectionState.
        /// </summary>
        [PublicAPI]
        public SellatixConnectionState FeedConnectionState
        {
            [System.Diagnostics.DebuggerStepThrough]
            get => feedConnectionState;

            private set
            {
                if (feedConnectionState != value)
                {
                    var prev = feedConnectionState;
                    feedConnectionState = value;
                    RaiseFeedConnectionStateChanged(prev, value);
                }
            }
        }

        // API

        #region Singletons

        [PublicAPI] public WorkflowsApi Workflows => workflowsApi;
        [PublicAPI] public MarketSectorsApi MarketSectors => marketSectorsApi;
        [PublicAPI] public InstrumentClassesApi InstrumentClasses => instrumentClassesApi;
        [PublicAPI] public InstrumentsApi Instruments => instrumentApi;
        [PublicAPI] public LoanTermsApi LoanTerms => loanTermsApi;
        [PublicAPI] public PartiesApi Parties => partiesApi;
        [PublicAPI] public AccountsApi Accounts => accountsApi;
        [PublicAPI] public PublicAccountsApi PublicAccounts => publicAccountsApi;
        [PublicAPI] public CertificatesApi Certificates => certificatesApi;
        [PublicAPI] public AlertsApi Alerts => alertsApi;
        [PublicAPI] public CalendarApi Calendar => calendarApi;
        [PublicAPI] public ChatApi Chat => chatApi;
        [PublicAPI] public DictionariesApi Dictionaries => dictionariesApi;
        [PublicAPI] public LastInstrumentPricesApi LastInstrumentPrices => lastInstrumentPricesApi;
        [PublicAPI] public LogsApi Logs => logsApi;
        [PublicAPI] public PartyIdentifierTypesApi PartyIdentifierTypes => partyIdentifierTypesApi;
        [PublicAPI] public PositionsApi Positions => positionsApi;
        [PublicAPI] public RolesApi Roles => rolesApi;
        [PublicAPI] public DepoAccountsApi DepoAccounts => depoAccountsApi;
        [PublicAPI] public SettlementAccountsApi SettlementAccounts => settlementAccountsApi;
        [PublicAPI] public SettlementSchemesApi SettlementSchemes => settlementSchemesApi;
        [PublicAPI] public CurrencyQuotesApi CurrencyQuotes => currencyQuotesApi;
        [PublicAPI] public ClientsListApi ClientList => clientsListApi;
        /// <summary>
        /// These two are internal rather than public like the surrounding properties, so only code
        /// in this assembly can reach these two APIs.
        /// </summary>
        internal StandardPricesApi StandardPrices => standardPricesApi;
        internal SystemManagerApi SystemManager => systemManagerApi;
        
        #region Documents

        [PublicAPI] public BackTradeApi BackTrades => backTradeApi;
        [PublicAPI] public CrossTradeApi CrossTrades => crossTradeApi;
        [PublicAPI] public TradeAmendmentsApi TradeAmendmentses => tradeAmendmentsApi;
        [PublicAPI] public TradeTerminationReportsApi TradeTerminationReports => tradeTerminationReportsApi;
        [PublicAPI] public TradeExecutionReportsApi TradeExecutionReports => tradeExecutionReportsApi;
        [PublicAPI] public FinalTradesApi FinalTrades => finalTradesApi;
        [PublicAPI] public FrontTradesApi FrontTrades => frontTradesApi;
        [PublicAPI] public GenericTradesApi GenericTrades => genericTradesApi;
        [PublicAPI] public MarketTradesApi MarketTrades => marketTradesApi;
        [PublicAPI] public MasterAgreementDraftsApi MasterAgreementDrafts => masterAgreementDraftsApi;
        [PublicAPI] public MasterAgreementRecordsApi MasterAgreementRecords => masterAgreementRecordsApi;
        [PublicAPI] public MiddleTradesApi MiddleTrades => middleTradesApi;
        [PublicAPI] public QuoteRepliesApi QuoteReplies => quoteRepliesApi;
        [PublicAPI] public QuoteRequestsApi QuoteRequests => quoteRequestsApi;
        [PublicAPI] public QuoteApi Quotes => quoteApi;
        [PublicAPI] public TemplateDraftsApi TemplateDrafts => templateDraftsApi;
        [PublicAPI] public TemplateRecordsApi TemplateRecords => templateRecordsApi;
        
        #endregion        
        
        [PublicAPI] public LimitsApi Limits => limitsApi;
        
        #endregion

        #region Events

        /// <summary>
        /// Handlers run synchronously inside the AuthState setter, on whichever thread made the
        /// change, including the unauthorized handler, the connect continuations and Dispose.
        /// </summary>
        [PublicAPI]
        public event EventHandler<AuthStateChangeArgs> AuthStateChanged;

        private void RaiseAuthStateChanged(AuthState oldState, AuthState newState)
        {
            // With no subscribers the null-conditional call does nothing; a new args object is
            // built for each raise.
            AuthStateChanged?.Invoke(this, new AuthStateChangeArgs(oldState, newState));
        }

        [PublicAPI]
        public event EventHandler<SellatixConnectionStateChangeArgs> FeedConnectionStateChanged;

        private void RaiseFeedConnectionStateChanged(SellatixConnectionState oldState, SellatixConnectionState newState)
        {
            FeedConnectionStateChanged?.Invoke(this, new SellatixConnectionStateChangeArgs(oldState, newState));
        }

        /// <summary>
        /// Raised only from RaiseFeedError, which ISellatixConnectionInternal.RaiseFeedError
        /// forwards to.
        /// </summary>
        [PublicAPI]
        public event EventHandler<SellatixConnectionErrorArgs> FeedError;

        /// <summary>
        /// An exception whose Message exactly equals the invalid-refresh-token error code first
        /// sets AuthState to Disconnected, so AuthStateChanged handlers run before FeedError
        /// handlers; the token itself is not cleared. Any other exception only raises FeedError.
        /// </summary>
        private void RaiseFeedError(Exception exception)
        {
            if (exception.Message == ErrorCodes.E_INVALID_REFRESH_TOKEN)
                AuthState = AuthState.Disconnected;
            FeedError?.Invoke(this, new SellatixConnectionErrorArgs(exception));
        }

        #endregion

        /// <summary>
        /// Tracks the stored token, not AuthState, so it can stay true after AuthState drops to
        /// Disconnected through the unauthorized handler, RaiseFeedError or Dispose.
        /// </summary>
        [PublicAPI]
        public bool IsAuthorized => authorizationToken != null;

        /// <summary>
        /// The cancellation token reaches only the credential's AuthorizeAsync. AuthState becomes
        /// Connected before the feed connect starts, so a feed failure still goes through the Catch
        /// handler, which resets AuthState to Disconnected and clears the token.
        /// </summary>
        [PublicAPI]
        public Task ConnectAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The Then lambda returns the feed's connect task, which gives a task of a task.
            // Unwrap makes the returned task finish only when the feed connect does.
            return settings.Credential.AuthorizeAsync(httpClient, cancellationToken)
                .Then(token => { authorizationToken = token; AuthState = AuthState.Connected; return dataFeedConnection.ConnectAsync(); })
                .Unwrap()
                .Catch(_ => { AuthState = AuthState.Disconnected; authorizationToken = null; });
        }

        /// <summary>
        /// Reconnects only the feed, using the existing token. Without a token it throws
        /// InvalidOperationException synchronously rather than returning a faulted task.
        /// </summary>
        [PublicAPI]
        public Task ReconnectFeedAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!IsAuthorized)
                throw new InvalidOperationException("Not authorized. Call ConnectAsync() first.");

            return dataFeedConnection.ConnectAsync();
        }

        /// <summary>
        /// Sends the stored refresh token and stores whichever token comes back; AuthState is left
        /// unchanged. Before a successful ConnectAsync the token is null, so reading RefreshToken
        /// throws NullReferenceException before any request is made.
        /// </summary>
        [PublicAPI]
        public Task RefreshAccessTokenAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return httpClient
                .RefreshAuthorizationTokenAsync(authorizationToken.RefreshToken, cancellationToken)
                .Then(token => authorizationToken = token);
        }

        /// <summary>
        /// AuthState is set first so AuthStateChanged handlers run while both clients are still
        /// alive. FeedConnectionState is not changed here, and the stored token stays.
        /// </summary>
        public void Dispose()
        {
            AuthState = AuthState.Disconnected;
            httpClient.Dispose();
            dataFeedConnection.Dispose();
        }

        #region ISellatixConnectionInternal Interface

        /// <summary>
        /// Routing through the property means a state set through the interface raises
        /// FeedConnectionStateChanged just like a change made inside this class.
        /// </summary>
        SellatixConnectionState ISellatixConnectionInternal.FeedConnectionState { get => FeedConnectionState; set => FeedConnectionState = value; }

        SellatixConnectionSettings ISellatixConnectionInternal.ConnectionSettings => settings;

        /// <summary>
        /// The null-conditional access makes this null before the first successful connect or after
        /// a failed one.
        /// </summary>
        string ISellatixConnectionInternal.AccessToken => authorizationToken?.AccessToken;

        /// <summary>
        /// Called with no cancellation token, so the refresh uses the default token.
        /// </summary>
        Task ISellatixConnectionInternal.RefreshAccessToken() => RefreshAccessTokenAsync();

        void ISellatixConnectionInternal.RaiseFeedError(Exception exception) => RaiseFeedError(exception);

        #endregion
    }
}
