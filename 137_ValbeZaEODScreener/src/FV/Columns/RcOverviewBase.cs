/*
 * Abstract ReportColumn subclass that adds no members, used as the base for several column types.
 */
using System.Diagnostics.CodeAnalysis;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    abstract class RcOverviewBase : ReportColumn
    {
    }
}
