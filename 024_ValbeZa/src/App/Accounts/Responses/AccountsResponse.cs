/*
 * Holds the JSON payload whose "accounts" array Newtonsoft.Json deserializes into a list of
 * Account objects.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using AccountShapes;
using rBcoeZShEncONQqlu5A;

namespace App.Accounts.Responses
{
	internal sealed class AccountsResponse : ModelBase
	{
		/// <summary>
		/// List of my accounts.
		/// </summary>
		[JsonProperty("accounts")]
		public List<Account> Accounts { get; set; }
	}
}
