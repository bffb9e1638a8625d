namespace ValbeZa.Plugins
{
	/// <summary>
	/// Instrument fields that a search can match against.
	/// </summary>
	public enum InstrumentsSearchField
	{
		Symbol,
		Name,
		Isin,
		InstrumentType,
        Exchanges,
		/// <summary>
		/// Any of symbol, name and ISIN.
		/// </summary>
		ListAll
  }

}
