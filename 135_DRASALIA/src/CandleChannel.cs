namespace DRASALIA
{
	/// <summary>
	/// Picks one value of a candle (open, high, low, close; see CandleChannels).
	/// </summary>
	public delegate double CandleChannel(CandleBar bar);
}
