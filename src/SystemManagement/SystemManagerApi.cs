using System.Threading;
using System.Threading.Tasks;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.SystemManagement
{
	/// <summary>
	/// System manager endpoints. Every call is authorized with the connection's current access
	/// token.
	/// </summary>
	internal sealed class SystemManagerApi
	{
		private readonly SellatixHttpClient http;

		internal SystemManagerApi(SellatixHttpClient http)
		{
			this.http = http;
		}

		/// <summary>
		/// Ping POSTs like every other call, so it fails when the token is rejected, not only when
		/// the service is down.
		/// </summary>
		internal Task<PingResponse> PingAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<PingResponse>("/api/sysmgr/ping", cancellationToken);
		}

		/// <summary>
		/// Mode is returned as a raw string without validation.
		/// </summary>
		internal Task<QueryModeResponse> QueryModeAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<QueryModeResponse>("/api/sysmgr/queryMode", cancellationToken);
		}

		/// <summary>
		/// Instructs sysmgr to try and start the studio (when needed).
		/// </summary>
		/// <param name="reason">The reason this request has been made.</param>
		/// <param name="cancellationToken">A token used to cancel the request.</param>
		internal Task<ChangeModeResponse> StartAsync(string reason, CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<ChangeModeRequest, ChangeModeResponse>("/api/sysmgr/start", new ChangeModeRequest(reason), cancellationToken);
		}

		/// <summary>
		/// Instructs sysmgr to try and stop the studio (when needed).
		/// </summary>
		/// <param name="reason">The reason this request has been made.</param>
		/// <param name="cancellationToken">A token used to cancel the request.</param>
		internal Task<ChangeModeResponse> StopAsync(string reason, CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<ChangeModeRequest, ChangeModeResponse>("/api/sysmgr/stop", new ChangeModeRequest(reason), cancellationToken);
		}

		/// <summary>
		/// Instructs sysmgr to temporarily shut itself down to complete a
		/// maintenance task.
		/// </summary>
		/// <param name="reason">The reason this request has been made.</param>
		/// <param name="cancellationToken">A token used to cancel the request.</param>
		internal Task<ChangeModeResponse> BeginMaintenanceAsync(string reason, CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<ChangeModeRequest, ChangeModeResponse>("/api/sysmgr/beginMaintenance", new ChangeModeRequest(reason), cancellationToken);
		}
	}
}
