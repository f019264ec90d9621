/*
 * JSON shapes for the token endpoints, where login, refresh and revoke each have a request and a
 * reply, with wire names set by the JsonProperty attributes. Each reply carries a Success flag and
 * an error code. Its error-code constructor sets Success false, and its other constructors set it
 * true.
 */
using System.ComponentModel.DataAnnotations;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Security
{
	internal sealed class OAuthGetTokenRequest
	{
		[JsonProperty("grant_type")]
		public string GrantType { get; set; }

		[JsonProperty("username")]
		public string UserName { get; set; }

		[JsonProperty("password")]
		public string Password { get; set; }

	    [JsonProperty("signature")]
	    public byte[] Signature { get; set; }
	}

	internal sealed class OAuthGetTokenResponse
	{
		public OAuthGetTokenResponse(string accessToken, string refreshToken)
		{
			this.Success = true;
			this.AccessToken = accessToken;
			this.RefreshToken = refreshToken;
		}

		public OAuthGetTokenResponse(string errorCode)
		{
			this.Success = false;
			this.ErrorCode = errorCode;
		}

		/// <summary>
		/// Newtonsoft.Json uses this public parameterless constructor when it reads a reply, so
		/// Success starts true and stays true unless the JSON holds "success": false.
		/// </summary>
		public OAuthGetTokenResponse()
		{
			this.Success = true;
		}

		[UsedImplicitly]
		[JsonProperty("success")]
		public bool Success { get; set; }

		[PublicAPI]
		[JsonProperty("error")]
		public string ErrorCode { get; set; }

		[UsedImplicitly]
		[JsonProperty("access_token")]
		public string AccessToken { get; set; }

		/// <summary>
		/// Read from "token_type", but the shown callers copy only the access and refresh tokens
		/// into the AuthorizationToken.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("token_type")]
		public string TokenType { get; set; }

		[UsedImplicitly]
		[JsonProperty("refresh_token")]
		public string RefreshToken { get; set; }
	}

	/// <summary>
	/// Body of the refresh post, holding the refresh token alone under "refresh_token".
	/// </summary>
	internal sealed class OAuthRefreshTokenRequest
	{
		public OAuthRefreshTokenRequest(string refreshToken)
		{
			this.RefreshToken = refreshToken;
		}

		public OAuthRefreshTokenRequest()
		{
		}

		[JsonProperty("refresh_token")]
		public string RefreshToken { get; set; }
	}

	internal sealed class OAuthRefreshTokenResponse
	{
		public OAuthRefreshTokenResponse(string accessToken, string refreshToken)
		{
			this.Success = true;
			this.AccessToken = accessToken;
			this.RefreshToken = refreshToken;
		}

		public OAuthRefreshTokenResponse(string errorCode)
		{
			this.Success = false;
			this.ErrorCode = errorCode;
		}

		/// <summary>
		/// As with the login reply, a refresh reply whose JSON leaves out "success" reads as
		/// successful.
		/// </summary>
		public OAuthRefreshTokenResponse()
		{
			this.Success = true;
		}

		[UsedImplicitly]
		[JsonProperty("success")]
		public bool Success { get; set; }

		[PublicAPI]
		[JsonProperty("error")]
		public string ErrorCode { get; set; }

		[UsedImplicitly]
		[JsonProperty("access_token")]
		public string AccessToken { get; set; }

		[UsedImplicitly]
		[JsonProperty("token_type")]
		public string TokenType { get; set; }

		[UsedImplicitly]
		[JsonProperty("refresh_token")]
		public string RefreshToken { get; set; }
	}

	internal sealed class OAuthRevokeTokenRequest
	{
		public OAuthRevokeTokenRequest(string accessToken)
		{
			this.AccessToken = accessToken;
		}

		public OAuthRevokeTokenRequest()
		{
		}

		[JsonProperty("access_token")]
		public string AccessToken { get; set; }
	}

	internal sealed class OAuthRevokeTokenResponse
	{
		/// <summary>
		/// A revoke reply has no token fields, only Success and ErrorCode, and Success defaults to
		/// true here as it does in the other replies.
		/// </summary>
		public OAuthRevokeTokenResponse()
		{
			this.Success = true;
		}

		public OAuthRevokeTokenResponse(string errorCode)
		{
			this.Success = false;
			this.ErrorCode = errorCode;
		}

		[UsedImplicitly]
		[JsonProperty("success")]
		public bool Success { get; set; }

		[PublicAPI]
		[JsonProperty("error")]
		public string ErrorCode { get; set; }
	}
}
