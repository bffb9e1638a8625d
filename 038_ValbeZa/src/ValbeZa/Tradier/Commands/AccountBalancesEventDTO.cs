namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// The user/balances reply: {"balances":{"account_number":…,"total_cash":…,"equity":…,"cash":{"cash_available":…},…}}.
    /// </summary>
    public class AccountBalancesEventDTO
    {
        public AccountBalancesDTO balances { get; set; }
    }
}
