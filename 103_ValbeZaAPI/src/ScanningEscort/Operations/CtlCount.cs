using System;
using System.ComponentModel;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.ScanningEscort.Operations
{
    /// <summary>
    /// Numeric spinner for the bar count that signals NeedHide so the owning selector can hide it.
    /// </summary>
    public class CtlCount : NNumericUpDown
    {
        /// <summary>
        /// Tracks a spin-button click so a focus loss caused by that click can be told apart from a
        /// real one.
        /// </summary>
        private bool _isSpinButtonClicked;

        private IContainer components;

        public event EventHandler NeedHide;

        public CtlCount()
        {
        }

        public int Count { get; set; }

        protected override void OnSpinMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        protected override void OnLostFocus(EventArgs e)
        {
        }

        /// <summary>
        /// Returning true consumes every dialog key before the base spinner sees it.
        /// </summary>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            return true;
        }

        private void FireNeedHideIfNeeded()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
