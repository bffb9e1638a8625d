/*
 * Holds the saved settings of an order stream workspace item: colors and the font as strings,
 * on/off switches for drawing and for each statistic, and integer or double tuning values.
 * PluginId is read-only and always returns OrderStreamManager.PluginId, which ties every instance
 * to that plugin.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.OrderStream.Control
{
    public sealed class OrderStreamWorkspaceItemState : WorkspaceItemState
    {
        #region State Fields

        public String DownColor { get; set; }

        public String UpColor { get; set; }

        public String TextColor { get; set; }

        public String MaxVolBrightColor { get; set; }

        public String MaxVolDarkColor { get; set; }

        /// <summary>
        /// Computed rather than stored, so it has no setter and cannot differ between instances.
        /// </summary>
        public override Guid PluginId
        {
            get { return OrderStreamManager.PluginId; }
        }

        public Boolean OrderStreamEnabled { get; set; }

        public Boolean ColorizeCells { get; set; }

        public Boolean DrawBounds { get; set; }

        public Boolean ShowMaxValue { get; set; }

        /// <summary>
        /// Stored without range checks, so any double, including zero or a negative value, is
        /// accepted.
        /// </summary>
        public Double ImbalanceRatio { get; set; }

        public Int32 MinimumVolumeSize { get; set; }

        /// <summary>
        /// Bar type and coloring mode are plain integers, so any Int32 value can be stored without
        /// checks.
        /// </summary>
        public Int32 VolumetricBarType { get; set; }

        public Int32 QuotesPerLevel { get; set; }

        public Int32 HoursToLoad { get; set; }

        public Int32 CalculatePeriod { get; set; }

        public Int32 ColoringMode { get; set; }

        public String Font {get; set;}

        public Boolean EnableCellStats { get; set; }

        public Boolean EnableLineStats { get; set; }

        public Boolean EnableVolumeStats { get; set; }

        public Boolean EnableBuyVolumeStats { get; set; }

        public Boolean EnableSellVolumeStats { get; set; }

        public Boolean EnableDeltaStats { get; set; }

        public Boolean EnableAggregatedDeltaIndicator { get; set; }

        public Boolean EnableAggregatedDeltaStats { get; set; }

        public Boolean EnableDeltaShiftStats { get; set; }

        /// <summary>
        /// Stats
        /// </summary>
        public String VolumeColor { get; set; }

        public String BuyVolumeColor { get; set; }

        public String SellVolumeColor { get; set; }

        public String DeltaColor { get; set; }

        public String AggDeltaColor { get; set; }

        public String DeltaShiftColor { get; set; }

        public Boolean DrawStatsBounds { get; set; }

        #endregion
    }
}
