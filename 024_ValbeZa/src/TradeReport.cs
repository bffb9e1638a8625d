/*
 * Models a trade report for one account as JSON. It holds the account id, a version number, a
 * Period and a list of Trade entries. Newtonsoft.Json attributes map each property to a snake_case
 * key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

internal sealed class TradeReport
{
	private long accountId;
	private long version;
	private Period period;
	private List<Trade> trades;

	[Newtonsoft.Json.JsonPropertyAttribute("account_id")]
	public long AccountId {
		get {
			return accountId;
		}
		set {
			accountId = value;
		}
	}

	[Newtonsoft.Json.JsonPropertyAttribute("version")]
	public long Version
	{
		get
		{
			return version;
		}
		set
		{
			version = value;
		}
	}

	[Newtonsoft.Json.JsonPropertyAttribute("period")]
	public Period Period
	{
		get
		{
			return period;
		}
		set
		{
			period = value;
		}
	}

	/// <summary>
	/// There is no DefaultValueHandling here, so with default serializer settings a null list is
	/// written as "trades": null rather than omitted.
	/// </summary>
	[Newtonsoft.Json.JsonPropertyAttribute("trades")]
	public List<Trade> Trades
	{
		get
		{
			return trades;
		}
		set
		{
			trades = value;
		}
	}
}
