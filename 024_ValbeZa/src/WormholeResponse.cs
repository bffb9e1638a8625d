/*
 * Defines JSON models for broker accounts and their trades, read and written through
 * Newtonsoft.Json attributes. AccountTradesList is a ListBase holding a list of AccountTrades.
 * Each AccountTrades pairs an account id with its TradeRecord list. BrokerAccount describes one
 * account; its type is written as a camel-case string and its provider Guid goes through
 * ProviderIdConverter.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;

internal sealed class AccountTradesList : ListBase<List<AccountTrades>>
{
}

internal class BrokerAccount : IDataModel
{
	private long id;
	private string name;
	private BrokerAccountType accountType;
	private Guid providerId;
	private string connectionName;
	private string computerId;

	/// <summary>
	/// An Id of 0, the default for long, is left out of the written JSON.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute("id", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
	public long Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	[JsonPropertyAttribute("name")]
	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	[Newtonsoft.Json.JsonPropertyAttribute("type")]
	[Newtonsoft.Json.JsonConverter(typeof(StringCamelCaseEnumConverter))]
	public BrokerAccountType AccountType {
		get {
			return accountType;
		}
		set {
			accountType = value;
		}
	}

	/// <summary>
	/// The Guid is converted by ProviderIdConverter rather than written in Newtonsoft's default
	/// Guid string form.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute("provider")]
	[Newtonsoft.Json.JsonConverter(typeof(ProviderIdConverter))]
	public Guid ProviderId {
		get {
			return providerId;
		}
		set {
			providerId = value;
		}
	}

	[Newtonsoft.Json.JsonPropertyAttribute("connection_name")]
	public string ConnectionName {
		get {
			return connectionName;
		}
		set {
			connectionName = value;
		}
	}

	[Newtonsoft.Json.JsonPropertyAttribute("computer_id")]
	public string ComputerId {
		get {
			return computerId;
		}
		set {
			computerId = value;
		}
	}
}

internal class AccountTrades
{
	private long accountId;
	private List<TradeRecord> trades;

	public AccountTrades()
	{
	}

	[Newtonsoft.Json.JsonPropertyAttribute("account_id")]
	public long AccountId {
		get {
			return accountId;
		}
		set {
			accountId = value;
		}
	}

	/// <summary>
	/// A null list is written as "trades": null under default settings, since no
	/// DefaultValueHandling is set.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute("trades")]
	public List<TradeRecord> Trades {
		get {
			return trades;
		}
		set {
			trades = value;
		}
	}
}
