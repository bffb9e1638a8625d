/*
 * Wraps an OAuth client and a Tradier account type. It caches a base URL, which it looks up in the
 * client's table of endpoints for each account type. It also picks an endpoint type based on the
 * account type. ApplyAccountType repeats the URL lookup when the account type changes, and
 * BuildUrl returns the cached URL only for the matching endpoint type.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Tradier;
using ValbeZa.Tradier.Helpers;
using ValbeZa.Tradier.Commands;
using Newtonsoft.Json;
using System.Web;
using OAuthLogin;

namespace TradierConnection
{
	internal class TradierSession
	{
		/// <summary>
		/// The client must be assigned before UpdateBaseUrl runs, because that call indexes the
		/// client's ApiEndpoint table by account type. Account types other than Brokerage and
		/// Sandbox leave endpointType at its default value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TradierSession(OAuthClient client, TradierAccountType accountType, ValbeZaSettings settings)
		{
			this.oauthClient = client;
			this.accountType = accountType;
			this.UpdateBaseUrl();
			switch (this.accountType)
			{
			case TradierAccountType.Brokerage:
				this.endpointType = EndpointType.Brokerage;
				return;
			case TradierAccountType.Sandbox:
				this.endpointType = EndpointType.Sandbox;
				return;
			default:
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			this.OnRefresh(this, null);
		}

		public TradierAccountType AccountType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.accountType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.accountType = value;
			}
		}

		/// <summary>
		/// The token is read from the client on each access, so a token the client renews is picked
		/// up without changing this session.
		/// </summary>
		public string AccessToken
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.oauthClient.Token;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EndpointType GetEndpointType()
		{
			return this.endpointType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetEndpointType(EndpointType value)
		{
			this.endpointType = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetBaseUrl()
		{
			return this.baseUrl;
		}

		/// <summary>
		/// The lookup is skipped when the type is unchanged. endpointType is not touched here, so
		/// it keeps the value the constructor set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyAccountType(TradierAccountType accountType)
		{
			if (accountType != this.accountType)
			{
				this.accountType = accountType;
				this.UpdateBaseUrl();
			}
		}

		/// <summary>
		/// For example, a session built as Sandbox returns its base URL for EndpointType.Sandbox
		/// and null for EndpointType.Brokerage.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BuildUrl(EndpointType endpointType)
		{
			if (endpointType == this.endpointType)
			{
				return this.GetBaseUrl();
			}
			return null;
		}

		/// <summary>
		/// Caches the URL for the current account type; GetBaseUrl and BuildUrl return this cached
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateBaseUrl()
		{
			this.baseUrl = this.oauthClient.ApiEndpoint[this.accountType];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefresh(object sender, string value)
		{
		}

		private readonly string settingsSection;

		private readonly string settingsKey;

		private readonly string settingsDefault;

		private OAuthClient oauthClient;

		private string baseUrl;

		private TradierAccountType accountType;

		private EndpointType endpointType;
	}
}
