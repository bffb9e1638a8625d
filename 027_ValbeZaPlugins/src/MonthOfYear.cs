/*
 * Months January to December have values 0 to 11, unlike DateTime.Month's 1 to 12.
 */
namespace ValbeZa.Plugins
{
	public enum MonthOfYear
	{
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
	}
}
