/*
 * Scan input series: the first eight share their names and ordinals with PriceType, followed by
 * InSeries and four bar time fields.
 */
using System.Runtime.Versioning;

namespace ValbeZa.API.ScanningEscort
{
    public enum ScanSerieType
    {
        Open,
        High,
        Low,
        Close,
        Volume,
        Median,
        Typical,
        Weighted,
        InSeries,
        BarTimestamp,
        BarTimeOfDay,
        BarDayOfWeek,
        BarMonthOfYear
    }
}
