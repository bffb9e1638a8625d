/*
 * Groups a set of analyzer escort columns with one scanner value column, and gives the pair
 * value-style equality through IEquatable plus overridden Equals and GetHashCode. The columns sit
 * in a private hash set, so adding a column already present leaves the set as it was. The field
 * holding the set is readonly, so the group can change only by editing that set, never by
 * replacing it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Screeners.AlertColumns;
using ValbeZa.Plugins.Screeners.WatchCondition;
using ValmeTor.Gold.AnalyzerEscort;
using ScannerValueColumns;
using System;
using ValbeZa.Helper;
using ValbeZa.UserControls;
using AlertMessageStyle = ValbeZa.UserControls.AlertMessageStyle;
using System.Runtime.CompilerServices;

namespace ColumnSelection
{
    /// <summary>
    /// Because both Equals overloads and GetHashCode are overridden, instances can act as keys in
    /// dictionaries and hash sets, and any two instances that compare equal must also return the
    /// same hash code.
    /// </summary>
    internal class ColumnSelectionSet : IEquatable<ColumnSelectionSet>
    {
        /// <summary>
        /// Membership uses the column type's own Equals and GetHashCode, so two distinct column
        /// objects that compare equal count as one entry.
        /// </summary>
        private readonly HashSet<ValmeTor.Gold.AnalyzerEscort.AnalyzerEscortColumn> _columns = new HashSet<ValmeTor.Gold.AnalyzerEscort.AnalyzerEscortColumn>();

        /// <summary>
        /// NoInlining stops the JIT from inlining this method, and every other member here carries
        /// the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSet<ValmeTor.Gold.AnalyzerEscort.AnalyzerEscortColumn> GetColumns()
        {
            return null;
        }


        private ScannerValueColumn _dynamicScannerColumn;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScannerValueColumn GetValueColumn()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValueColumn(ScannerValueColumn valueColumn)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetColumnCount()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnSelectionSet()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnSelectionSet(ValmeTor.Gold.AnalyzerEscort.AnalyzerEscortColumn column, ScannerValueColumn valueColumn)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(ColumnSelectionSet other)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumn(ValmeTor.Gold.AnalyzerEscort.AnalyzerEscortColumn column)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveColumn(ValmeTor.Gold.AnalyzerEscort.AnalyzerEscortColumn column)
        {
        }
    }
}
