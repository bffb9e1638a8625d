/*
 * Defines a grid column for the scanner, built on MultiValueColumnBase, that can be compared both
 * with other instances of its own type and with AnalyzerEscortColumn objects. Several inherited
 * settings are overridden with fixed getters and marked with Browsable or ReadOnly attributes, so
 * a user cannot change them in a property editor. The column keeps a reference to an analyzer
 * escort panel that XML serialization skips, plus button position fields and a nullable width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Screeners.AlertColumns;
using ValbeZa.Plugins.Screeners.WatchCondition;
using ValbeZa.UserControls.Designs.Forms;
using ValbeZa.UserControls.Forms;
using ValmeTor.Gold.AnalyzerEscort;
using AnalyzerSignals;
using MouseButtons = System.Windows.Forms.MouseButtons;
using DataGridView = System.Windows.Forms.DataGridView;
using System.Runtime.CompilerServices;

namespace ScannerValueColumns
{
    internal sealed class ScannerValueColumn : MultiValueColumnBase, IEquatable<ScannerValueColumn>, IEquatable<AnalyzerEscortColumn>
    {
        private LNmpMHYCxSMK1uhnNn.AnalyzerEscortPanel _dynamicScanner;

        /// <summary>
        /// Browsable(false) hides the panel reference from property grids, and XmlIgnore keeps
        /// XmlSerializer from writing or reading it, so deserialization does not restore it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        internal LNmpMHYCxSMK1uhnNn.AnalyzerEscortPanel DynamicScanner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private bool _showChartButton;
        private int _buttonLeft;
        private int _buttonRight;
        private int _buttonTop;

        /// <summary>
        /// Readonly, so its value can be set only by an initializer or a constructor, and it does
        /// not change after that.
        /// </summary>
        private readonly int? _cellWidth;

        public override bool IsDataGridViewColumnEditable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }
    
        [Browsable(false)]
        public override bool CalculateOnClosedBar
        {
            // The getter returns true and the setter discards its value, so an assignment from the
            // base class or a property editor cannot switch this off.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Hidden from property grids, and the getter is fixed at 0 while the setter ignores
        /// assignments, the same pattern used by the two bar-count properties below.
        /// </summary>
        [Browsable(false)]
        public override int Decimals
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [Browsable(false)]
        public override int MaximumBarsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [Browsable(false)]
        public override int RequiredBarsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// ReadOnly(true) keeps the property visible in a property grid but blocks editing it
        /// there, and InSeries and Caption use the same attribute.
        /// </summary>
        [ReadOnly(true)]
        public override ITimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [ReadOnly(true)]
        public override IDataSeries InSeries
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Returns the readonly _cellWidth field directly, with no computation, and stays hidden
        /// from property grids.
        /// </summary>
        [Browsable(false)]
        public int? SelectedIndex => _cellWidth;

        [ReadOnly(true)]
        public string Caption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetState()
        {
        }

        protected override void OnInit()
        {
        }

        protected override bool OnMouseDoubleClick(DataGridView dataGridControl, DataGridViewCellMouseEventArgs args)
        {
            return true;
        }

        public override string Infotip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetCurrentValue()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<object> GetValues()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<AnalyzerEscortSignal> GetValuesForIndicatorColumn()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSelectedValueChanged(object selectedValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetTooltipCore(object o)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowColumnChooserDialog(AnalyzerEscortSignal dataPoint)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(ScannerValueColumn other)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(AnalyzerEscortColumn other)
        {
            return true;
        }
    }
}
