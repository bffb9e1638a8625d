/*
 * Stores workspace item state as plain properties that XmlSerializer reads and writes: an integer
 * chart group id, two boolean display flags and a list of selected session strings. The plugin id
 * is not stored but read from AnalyzerEscortManager.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValmeTor.Gold.AnalyzerEscort;
using System.Runtime.CompilerServices;

namespace ValmeTor.Gold.DynamicScanner
{
    public sealed class DynamicScannerWorkspaceItemState : WorkspaceItemState
    {
        private int _listChartGroupId;
        private bool _isShowOpenOrders;
        private bool _isShowOpenTrades;
        private List<string> _selectedSessions;

        /// <summary>
        /// Reads the manager's static plugin id instead of a stored value, so every instance
        /// reports the same id.
        /// </summary>
        public override Guid PluginId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AnalyzerEscortManager.PluginId;
        }

        /// <summary>
        /// XmlAttribute writes the value as an attribute of the item's element instead of as a
        /// child element, and the two flags below do the same.
        /// </summary>
        [XmlAttribute]
        public int ListChartGroupId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _listChartGroupId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _listChartGroupId = value; }
        }

        [XmlAttribute]
        public bool IsShowOpenOrders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isShowOpenOrders; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isShowOpenOrders = value; }
        }

        [XmlAttribute]
        public bool IsShowOpenTrades
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isShowOpenTrades; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isShowOpenTrades = value; }
        }

        /// <summary>
        /// XmlElement on a list writes each string as its own repeated element, with no wrapping
        /// element around them.
        /// </summary>
        [XmlElement]
        public List<string> SelectedSessions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _selectedSessions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _selectedSessions = value; }
        }
    }
}
