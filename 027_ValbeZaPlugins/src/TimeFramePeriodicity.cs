namespace ValbeZa.Plugins
{
	/// <summary>
	/// The kind of a time frame's periodicity as time-frame lists filter it: the time-based kinds, and the rest as
	/// NoTimeBased.
	/// </summary>
	public enum TimeFramePeriodicity
	{
		Tick,
		Second,
		Minute,
		Hour,
		Day,
		Week,
		Month,
		Quarter,
		Year,
		NoTimeBased
	}
}
