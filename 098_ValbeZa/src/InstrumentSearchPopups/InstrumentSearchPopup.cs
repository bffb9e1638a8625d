namespace InstrumentSearchPopups
{
    /// <summary>
    /// The pop-up in which the chart's instrument is searched (its field in CtlChart.cs).
    /// Only a field of the chart window's first-commit part CtlChart.cs names it, and no body calls a member of it,
    /// so it has none; nothing creates one.
    /// </summary>
    internal sealed class InstrumentSearchPopup
    {
    }
}
