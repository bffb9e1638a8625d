/*
 * These classes mirror an account-balances payload: top-level totals plus optional margin, pdt and
 * cash sub-objects. The property names are lower-case with underscores, so a serializer that binds
 * by name maps the payload fields to them directly. Any sub-object missing from the data stays
 * null, so callers must check the one that applies before reading it.
 */
namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// Holds the account-wide figures. Only one of margin, pdt or cash is expected to carry data
    /// for a given account, and the others stay null.
    /// </summary>
    public class AccountBalancesDTO
    {
        public string account_number { get; set; }
        public string account_type { get; set; }
        public double close_pl { get; set; }
        public double current_requirement { get; set; }
        public double equity { get; set; }
        public double long_market_value { get; set; }
        public double market_value { get; set; }
        public double open_pl { get; set; }
        public double option_long_value { get; set; }
        public double option_requirement { get; set; }
        public double option_short_value { get; set; }
        public int pending_orders_count { get; set; }
        public double short_market_value { get; set; }
        public double stock_long_value { get; set; }
        public double total_cash { get; set; }
        public double total_equity { get; set; }
        public double uncleared_funds { get; set; }
        /// <summary>
        /// This is null unless the payload includes a margin object.
        /// </summary>
        public MarginAccountDTO margin { get; set; }
        public PDTAccountDTO pdt { get; set; }
        public CashAccountDTO cash { get; set; }
    }

    public class MarginAccountDTO
    {
        public double fed_call { get; set; }
        public double maintenance_call { get; set; }
        public double option_buying_power { get; set; }
        public double stock_buying_power { get; set; }
        public double stock_short_value { get; set; }
        /// <summary>
        /// Here sweep is an int, while CashAccountDTO.sweep is a double.
        /// </summary>
        public int sweep { get; set; }
    }

    /// <summary>
    /// This has the same fields as MarginAccountDTO without sweep, plus day_trade_buying_power.
    /// </summary>
    public class PDTAccountDTO
    {
        public double day_trade_buying_power { get; set; }
        public double fed_call { get; set; }
        public double maintenance_call { get; set; }
        public double option_buying_power { get; set; }
        public double stock_buying_power { get; set; }
        public double stock_short_value { get; set; }
    }

    public class CashAccountDTO
    {
        public double cash_available { get; set; }
        public double sweep { get; set; }
        public double unsettled_funds { get; set; }        
    }
}
