namespace ValbeZa.Controls
{
    /// <summary>
    /// Layout sizes shared by the controls: the buttons panel, a ribbon combo box and the default margin.
    /// </summary>
    public static class AlroniaStyleHelper
    {
        public const int AlroniaButtonsPanelHeight = 30;
        public const int AlroniaRibbonCBHeight = 26;
        public const int AlroniaDefaultMargin = 5;
    }
}
