/*
 * Fills a combo box with periodicity choices and exposes the selection as a Periodicity value.
 * Each choice pairs a DatafeedHistoryPeriodicity with a localized caption. The constructor loads
 * only the time-based list. Setting ShowNtb or ShowAdditionalPeriodicities clears the list and
 * reloads the time-based items, then appends the non-time-based ones while ShowNtb is true. The
 * time-based items are always added first, so an index into TimeBasedPeriodicityItems is also that
 * item's index in the list, which the Periodicity setter relies on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class PeriodicitiesComboBox : AlroniaComboBox
    {
        /// <summary>
        /// Starts true, but the constructor adds no non-time-based items. They appear only once
        /// ShowNtb or ShowAdditionalPeriodicities is assigned.
        /// </summary>
        private bool _showNtb = true;
        private bool _showAdditionalPeriodicities = true;

        public PeriodicitiesComboBox()
        {
            AddPeriodicities(TimeBasedPeriodicityItems);
        }

        /// <summary>
        /// Items compare equal by periodicity alone, and the hash follows the same rule. So a probe
        /// with an empty caption matches the listed item for the same periodicity.
        /// </summary>
        public sealed class PeriodicityItem
        {
            public PeriodicityItem(DatafeedHistoryPeriodicity periodicity, string displayValue)
            {
                Periodicity = periodicity;
                DisplayValue = displayValue;
            }

            public DatafeedHistoryPeriodicity Periodicity { get; }

            public string DisplayValue { get; }

            public override bool Equals(object obj)
            {
                // Anything that is not a PeriodicityItem, including null, is unequal.
                return obj as PeriodicityItem != null && ((PeriodicityItem)obj).Periodicity == Periodicity;
            }

            public override int GetHashCode()
            {
                return Periodicity.GetHashCode();
            }

            public override string ToString()
            {
                return DisplayValue;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new NListBoxItemCollection Items => base.Items;

        [Category("Time Frame")]
        public bool ShowNtb
        {
            get
            {
                return _showNtb;
            }
            set
            {
                // Changing either flag stores it and refills the list from
                // TimeBasedPeriodicityItems, then NonTimeBasedPeriodicityItems while ShowNtb is
                // true. Rebuilding clears the current selection.
                _showNtb = value;
                AddPeriodicities(TimeBasedPeriodicityItems);
                if (_showNtb)
                {
                    Items.AddRange(NonTimeBasedPeriodicityItems);
                }
            }
        }

        [Category("Time Frame")]
        public bool ShowAdditionalPeriodicities
        {
            get
            {
                return _showAdditionalPeriodicities;
            }
            set
            {
                _showAdditionalPeriodicities = value;
                AddPeriodicities(TimeBasedPeriodicityItems);
                if (_showNtb)
                {
                    Items.AddRange(NonTimeBasedPeriodicityItems);
                }
            }
        }

        [Category("Time Frame")]
        public DatafeedHistoryPeriodicity Periodicity
        {
            get
            {
                // With nothing selected, or with a selection that is not a PeriodicityItem, the
                // result is Day.
                var periodicity = DatafeedHistoryPeriodicity.Day;
                var item = SelectedItem as PeriodicityItem;

                if (item != null)
                {
                    periodicity = item.Periodicity;
                }

                return periodicity;
            }
            set
            {
                // Searches only the time-based items and uses the found index as the list index.
                // For example, Hour is at index 3 in both. A non-time-based value is not found, so
                // -1 is passed.
                SelectedIndex = Array.FindIndex(TimeBasedPeriodicityItems, (x) => x.Equals(new PeriodicityItem(value, string.Empty)));
            }
        }

        private void AddPeriodicities(ICollection collection)
        {
            // Clearing first keeps each rebuild free of duplicates.
            Items.Clear();
            Items.AddRange(collection);
        }

        /// <summary>
        /// The order here fixes both the list order and the indices that the Periodicity setter
        /// uses.
        /// </summary>
        public static readonly PeriodicityItem[] TimeBasedPeriodicityItems = new[]
        {
            new PeriodicityItem(DatafeedHistoryPeriodicity.Tick, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Ticks),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Second, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Seconds),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Minute, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Minutes),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Hour, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Hours),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Day, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Days),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Week, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Weeks),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Month, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Months),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Quarter, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Quarters),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Year, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Years),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Volume, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Volumes),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Range, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Ranges),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Reversal, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_ReversalBars)
        };

        /// <summary>
        /// Appended after the time-based items only while ShowNtb is true.
        /// </summary>
        public static readonly PeriodicityItem[] NonTimeBasedPeriodicityItems = new[]
        {
            new PeriodicityItem(DatafeedHistoryPeriodicity.HeikinAshi, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Heikin_Ashi),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Renko, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Renko),
            new PeriodicityItem(DatafeedHistoryPeriodicity.LineBreak, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_ThreeLineBreak),
            new PeriodicityItem(DatafeedHistoryPeriodicity.Kagi, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_Kagi),
            new PeriodicityItem(DatafeedHistoryPeriodicity.PointAndFigure, ValbeZa.Controls.Properties.Resources.Str_PeriodicitiesComboBox_PointAndFigure)
        };
    }
}
