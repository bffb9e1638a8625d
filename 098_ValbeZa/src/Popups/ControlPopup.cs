namespace Popups
{
    /// <summary>
    /// A pop-up window that shows a control over the chart (its field in CtlChart.cs).
    /// Only a field of the chart window's first-commit part CtlChart.cs names it, and no body calls a member of it,
    /// so it has none; nothing creates one.
    /// </summary>
    internal sealed class ControlPopup
    {
    }
}
