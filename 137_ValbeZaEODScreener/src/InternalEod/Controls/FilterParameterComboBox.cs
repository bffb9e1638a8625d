/*
 * A standalone combo box for a FilterParameter, using the grid cell's list convention: entry 0
 * means no choice, and entry n selects parameter item n - 1. ReBind sets the list and the
 * selection from ValueChanged. A selection change writes ValueChanged back and marks the box with
 * ChangedMarkColor.
 */
using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Plugins;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    internal sealed class FilterParameterComboBox : AlroniaComboBox
    {
        /// <summary>
        /// Shared with DataGridViewFilterParameterCell, so grid cells and standalone boxes mark
        /// changed values alike.
        /// </summary>
        public static readonly Color ChangedMarkColor = Color.LightGoldenrodYellow;

        private FilterParameter _parameter;

        internal void AttachParameter(FilterParameter parameter)
        {
            _parameter = parameter;
            ReBind();
        }

        internal void ReBind()
        {
            if (_parameter == null)
                return;

            // put new DataSource; binding selects its first entry, which clears the parameter, so its
            // value is read first
            var comboBoxOptions = _parameter.GetItemsList();
            var value = _parameter.ValueChanged;
            DataSource = comboBoxOptions;

            // sync selected item
            int itemIndex = comboBoxOptions.Skip(1).ToList().FindIndex(i => i.Id == value);
            // No match gives -1, which selects entry 0.
            if (SelectedIndex != itemIndex + 1)
                SelectedIndex = itemIndex + 1;
        }

        protected override void OnSelectedIndexChanged()
        {
            if (_parameter == null)
                return;

            int index = SelectedIndex;
            // Index 0 clears ValueChanged; index 2, for example, stores GetItem(1).Id.
            if (index == 0)
                _parameter.ValueChanged = null;
            else
                _parameter.ValueChanged = _parameter.GetItem(index - 1).Id;

            var form = FindForm();
            if (form != null) form.ResumeLayout();

            // The colour is derived from ValueChanged after it is written, and Refresh repaints at
            // once.
            BackColor = _parameter.ValueChanged == null ? DefaultBackColor : ChangedMarkColor;
            Refresh();
        }

        /// <summary>
        /// Form layout stays suspended while the list opens. The box is resized to the larger of
        /// DropDownWidth and Width, with height DropDownHeight. DisplayMember is set again in
        /// finally even if opening throws.
        /// </summary>
        protected override void OnDropDown()
        {
            using (new ControlSuspendLayout(FindForm()))
            {
                DisplayMember = RATM.MT5_API_V1 == eRATM.MT5_API_V1 ? nameof(AlroniaItem.LocalizedDisplayName) : nameof(AlroniaItem.DisplayName);
                try
                {
                    base.OnDropDown();
                    Size = new Size(Math.Max(DropDownWidth, Width), DropDownHeight);
                }
                finally
                {
                    DisplayMember = RATM.MT5_API_V1 == eRATM.MT5_API_V1 ? nameof(AlroniaItem.LocalizedDisplayName) : nameof(AlroniaItem.DisplayName);
                }
            }
        }

        private void CloseDropDown()
        {
            // DropDownClosed is raised directly, then the display member is reset with form layout
            // suspended.
            OnDropDownClosed(EventArgs.Empty);
            using (new ControlSuspendLayout(FindForm()))
                this.DisplayMember = RATM.MT5_API_V1 == eRATM.MT5_API_V1 ? "LocalizedDisplayName" : "DisplayName";
        }

        private void CommitSelection()
        {
            OnSelectionChangeCommitted(EventArgs.Empty);
        }
    }
}
