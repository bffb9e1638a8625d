using StatisticsBases;
using Newtonsoft.Json;

namespace App.Accounts.Models
{
	/// <summary>
	/// Adds open profit and loss and account size to the shared statistics fields; missing values
	/// deserialize as zero.
	/// </summary>
	internal class AccountStatistics : StatisticsBase
	{
		/// <summary>
		/// Opened PnL.
		/// </summary>
		[JsonProperty("opened_profit_loss")]
		public double OpenedProfitLoss { get; set; }

		/// <summary>
		/// Account size.
		/// </summary>
		[JsonProperty("account_size")]
		public double AccountSize { get; set; }
	}
}
