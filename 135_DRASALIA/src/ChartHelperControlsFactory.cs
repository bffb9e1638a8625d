/*
 * Static entry points for showing in-chart editor controls, a text box and a combo box, over a
 * chart panel, with handlers for tool tips, a timer and key, mouse-move and wheel events. Every
 * method body here is empty. The tool tip map is static, so one map is shared by every chart in
 * the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using Timer = System.Windows.Forms.Timer;


namespace DRASALIA
{
    public static class ChartHelperControlsFactory
    {
        /// <summary>
        /// Keyed by control, so each control holds at most one tool tip entry; being static, it
        /// lives as long as the process.
        /// </summary>
        private static readonly Dictionary<Control, ToolTip> tooltipDictionary = new Dictionary<Control, ToolTip>();

        public static void ShowChartEditorTextBox(ChartPanel spnl, ChartPanel dpnl, IChartPanelObject panelObject, ChartEditorTextBox.ChangeDelegate del, Font font, string value, bool isOrderSize, Rectangle rect, object tag = null, bool shouldIgnoreMouseWheel = false)
        {
        }

        private static void ShowToolTip(string text, Control control)
        {
        }

        private static void Timer_Tick(object sender, EventArgs e)
        {
        }

        private static void RemoveToolTip(Control control, ToolTip toolTip)
        {
        }

        private static void ctrl_MouseMove(object sender, MouseEventArgs e)
        {
        }


        private static void Input_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private static void textBox_OrderChanged(ChartEditorTextBox sender, bool isPriceChange)
        {
        }

        private static void TB_MouseWheel(Control sender, double delta)
        {
        }



        public static void ShowChartEditorComboBox(ChartPanel spnl, ChartPanel dpnl, IChartPanelObject panelObject, Rectangle rect, Font font, IEnumerable<object> objects, int selectedIndex, ChartEditorComboBox.ChangeDelegate del)
        {
        }

    }
}
