namespace ValbeZa.ChartManager.Options.States
{
    /// <summary>
    /// The option chain's default settings (OptionChainSettings.Default), with the values its properties name as their
    /// defaults.
    /// </summary>
    internal static class DefaultSettingsProvider
    {
        public static OptionChainSettings OptionChainDefaultSettings
        {
            get
            {
                return new OptionChainSettings
                {
                    RefreshRate = 500,
                    StrikesCount = 10,
                    PanelRelativeHeight = 50,
                    OptionStrikeLineColor = System.Drawing.Color.YellowGreen,
                    OptionExpiryLineColor = System.Drawing.Color.YellowGreen
                };
            }
        }
    }
}
