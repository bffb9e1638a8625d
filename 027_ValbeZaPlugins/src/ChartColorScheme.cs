namespace ValbeZa.Plugins
{
    /// <summary>
    /// A chart's colour scheme (IChart.DisplayColorScheme); 135's imposition objects name it ColorScheme and paint
    /// dark buttons on the Dark and Night schemes.
    /// </summary>
    public enum ChartColorScheme
    {
        Light,
        Dark,
        Night
    }
}
