/*
 * XML-serialized state of one backtest workspace item, keyed to the backtest plugin's id. It
 * combines plain attributes, such as the caption flag, ids and path, with nested elements for the
 * strategy, backtesting settings, file time frame and selected list.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting.Controls
{
    public sealed class BacktestWorkspaceItem : WorkspaceItemState
    {
        #region Properties
        public override Guid PluginId => BacktestManager.PluginId;

        [XmlAttribute]
        public bool IsDefaultCaption { get; set; } = true;

        [XmlAttribute]
        public int AnalyzerId { get; set; } = 0;

        /// <summary>
        /// Defaults to 0. A ChartController given chart id 0 creates a new chart rather than
        /// loading a stored one.
        /// </summary>
        [XmlAttribute]
        public int ChartId { get; set; } = 0;

        [XmlElement]
        public TAState Strategy { get; set; }

        [XmlElement]
        public BacktestingSettings BacktestingSettings { get; set; }

        [XmlAttribute]
        public string Path { get; set; }

        [XmlElement]
        public TimeFrame FileTimeFrame { get; set; }

        [XmlElement]
        public string SelectedList { get; set; }
        #endregion
    }
}
