/*
 * Holds the identity of one option contract (its symbol, exchange, underlying, expiration and
 * option parameter), set once at construction and exposed through read-only properties.
 */
namespace RithmicConnector
{
  internal class OptionContractInfo
  {
    private readonly string symbol;
    private readonly ValbeZa.Plugins.Instruments.OptionParameter optionParameter;
    private readonly string exchange;
    private readonly string underlying;
    private readonly string expiration;

    public string Symbol => this.symbol;

    public ValbeZa.Plugins.Instruments.OptionParameter OptionParameter => this.optionParameter;

    public string Exchange => this.exchange;

    public string Underlying => this.underlying;

    public string Expiration => this.expiration;

    /// <summary>
    /// Stores each argument as given with no checks, so null or empty strings pass straight through
    /// to the getters unchanged.
    /// </summary>
    public OptionContractInfo(
      string symbol,
      ValbeZa.Plugins.Instruments.OptionParameter optionParameter,
      string exchange,
      string underlying,
      string expiration)
    {
      this.symbol = symbol;
      this.optionParameter = optionParameter;
      this.exchange = exchange;
      this.underlying = underlying;
      this.expiration = expiration;
    }
  }
}
