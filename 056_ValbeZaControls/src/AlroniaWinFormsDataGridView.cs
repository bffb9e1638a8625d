/*
 * A DataGridView that reports its scale factor to AlroniaSkin as a percentage and exposes the base
 * class's non-public brush cache. Exceptions during mouse-leave, painting and current-cell changes
 * are discarded.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    public class AlroniaWinFormsDataGridView : DataGridView
    {
        public SolidBrush GetCachedBrush(Color color)
        {
            // Calls DataGridView's non-public GetCachedBrush by reflection, so the brush comes
            // from the grid's own cache.
            return (SolidBrush) typeof(DataGridView)
                .GetMethod("GetCachedBrush", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(this, new object[] { color });
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The width factor becomes a rounded percentage: 0.625 gives 62.5, which rounds away
            // from zero to 63.
            decimal windowsFontSize = (decimal)factor.Width * 100m;
            windowsFontSize = Math.Round(windowsFontSize, 0, MidpointRounding.AwayFromZero);
            int num = (int)windowsFontSize;
            // Clamps to 50 through 100, so a factor of 1.25 reports 100 and 0.4 reports 50.
            if (num > 100)
            {
                num = 100;
            }
            if (num < 50)
            {
                num = 50;
            }
            // The skin is updated before the base class scales the control.
            AlroniaSkin.SetWindowsFontSize(num);
            base.ScaleControl(factor, specified);
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception)
            {
            }
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return base.ProcessDataGridViewKey(e);
        }

        protected override bool SetCurrentCellAddressCore(int clmIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            try
            {
                return base.SetCurrentCellAddressCore(clmIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            catch (Exception)
            {
                // A failed move is reported as the current cell not having changed.
                return false;
            }
        }
    }
}
