/*
 * A numeric spinner for an operation's bar count that runs from 1 to 1000 and starts at 1. It
 * raises NeedHide when editing ends, through Enter, Escape or a loss of focus. A loss of focus
 * that follows a press on the spin buttons is passed over once, so stepping the value does not end
 * the editing.
 */
using System;
using System.ComponentModel;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.ScanningEscort.Operations
{
    public class CtlCount : NNumericUpDown
    {
        /// <summary>
        /// Set by a spin press and cleared by the next loss of focus, which it then swallows.
        /// </summary>
        private bool _isSpinButtonClicked;

        private IContainer components;

        public event EventHandler NeedHide;

        public CtlCount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Value is a decimal, so the cast drops any fraction.
        /// </summary>
        public int Count { get { return (int)Value; } set { Value = value; } }

        protected override void OnSpinMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            _isSpinButtonClicked = true;
            base.OnSpinMouseDown(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            FireNeedHideIfNeeded();
        }

        /// <summary>
        /// Enter or Esc ends the count's editing (the typed count is taken); the other keys go on as usual.
        /// </summary>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Enter || keyData == System.Windows.Forms.Keys.Escape)
            {
                // Commits the typed text into Value before listeners read Count.
                ValidateEditText();
                NeedHide?.Invoke(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void FireNeedHideIfNeeded()
        {
            if (_isSpinButtonClicked)
            {
                _isSpinButtonClicked = false;
                return;
            }
            NeedHide?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Minimum = 1;
            Maximum = 1000;
            Value = 1;
            Width = 50;
            Name = "ctlCount";
        }
    }
}
