/*
 * A base for status bar indicators that shows the indicator's own tooltip as soon as the mouse
 * enters any of the given child controls. A NumericUpDown also shows it when it receives focus.
 * Derived classes must assign ToolTip before any subscribed event fires.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.StatusBar
{
    internal class IndicatorStatusBarControlBase : StatusBarControlBase
    {
        protected ToolTip ToolTip;
        protected IndicatorStatusBarControlBase()
        {
        }
        protected void SubscribeForceShowToolTipOnEnter(params Control[] controls)
        {
            foreach (Control control in controls)
            {
                control.MouseEnter += ForceShowToolTipOnEnter;

                // A NumericUpDown is also hooked on Enter, so keyboard focus shows the tip too.
                if (control is NumericUpDown)
                {
                    NumericUpDown nud = (NumericUpDown) control;
                    nud.Enter += ForceShowToolTipOnEnter;
                }
            }
        }

        private void ForceShowToolTipOnEnter()
        {
            // The text is looked up for this indicator, not for the sender; an empty text hides
            // any tip already shown.
            if (string.IsNullOrEmpty(ToolTip.GetToolTip(this)) == false)
                ToolTip.Show(ToolTip.GetToolTip(this), this);
            else
                ToolTip.Hide(this);
        }

        private void ForceShowToolTipOnEnter(object sender, EventArgs e)
        {
            ForceShowToolTipOnEnter();
        }
    }
}
