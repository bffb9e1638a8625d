namespace TradeReports
{
    /// <summary>The base of the gateway's reports; the trade report reads none of its members.</summary>
    internal abstract class ReportBase
    {
    }
}
