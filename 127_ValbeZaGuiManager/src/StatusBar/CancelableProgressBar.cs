using System;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class CancelableProgressBar : NStatusBarPanel
    {
        #region Private Variables
        private readonly CancelableControl m_RealControl;
        private IAsyncOperation m_AsyncOperation;
        #endregion

        #region Constructor
        public CancelableProgressBar()
        {
            InitializeComponent();
            // Transparent so the panel blends with the status bar behind it.
            BackColor = System.Drawing.Color.Transparent;

            m_RealControl = new CancelableControl();
            m_RealControl.CancelButton.Click += CancelButton_Click;
            Controls.Add(m_RealControl);
        }
        #endregion

        #region CancelButton_Click
        private void CancelButton_Click(object sender, EventArgs e)
        {
            #region Argument check
            // A click after Hide finds no operation and does nothing; otherwise the operations
            // manager is asked to cancel it.
            if (m_AsyncOperation != null)
                GuiManager.Current?.Core?.AsyncOperationsManager?.CancelOperation(m_AsyncOperation);
            #endregion
        }
        #endregion

        #region Show
        /// <summary>
        /// Show cancelation, progresbar, ... control
        /// </summary>
        public void Show(IAsyncOperation operation)
        {
            // Replaces any earlier operation without unsubscribing from it, so Hide should run
            // before showing a new one. A null operation stores null and leaves the display
            // unchanged.
            m_AsyncOperation = operation;

            if (m_AsyncOperation != null)
            {
                m_AsyncOperation.StatusChanged += OnProgressChanged;
                Visible = true;
                m_RealControl.TaskLabel.Visible    = true;
                m_RealControl.TaskLabel.AutoSize   = true;

                m_RealControl.CancelButton.Visible = true;
            }
        }
        #endregion

        #region OnProgressChanged
        private void OnProgressChanged(object sender, AsyncOperationEventArgs e)
        {
            if (m_RealControl.InvokeRequired)
            {
                // Wait for message processing because there might be same messageevent
                // in queue. If these messages are processed after "latter" one, the 
                // status is shown wrong as updated correctly by "latter". 
                // Limit: This control should not be reinited before this call returns.
                m_RealControl.BeginInvoke(new Action(delegate
                {
                    // Reads the current operation at run time rather than the sender, so a queued
                    // update after Hide or a new Show acts on the current state. A finished
                    // operation hides the panel.
                    if (m_AsyncOperation != null && m_AsyncOperation.OperationStatus == AsyncOperationStatus.Finished)
                    {
                        Visible = false;
                    }
                    else if (m_AsyncOperation != null)
                    {
                        m_RealControl.TaskLabel.Text = m_AsyncOperation.StatusDescription;
                        Visible = true;
                    }
                    else
                    {
                        Visible = false;
                    }
                }));
            }
            else
            {
                if (m_AsyncOperation != null && m_AsyncOperation.OperationStatus == AsyncOperationStatus.Finished)
                {
                    Visible = false;
                }
                else if (m_AsyncOperation != null)
                {
                    m_RealControl.TaskLabel.Text = m_AsyncOperation.StatusDescription;
                    Visible = true;
                }
                else
                {
                    Visible = false;
                }
            }
        }
        #endregion

        #region Hide
        /// <summary>
        /// Unsubscribes before clearing the field so later progress events no longer reach this
        /// panel.
        /// </summary>
        public void Hide()
        {
            if (m_AsyncOperation != null)
                m_AsyncOperation.StatusChanged -= OnProgressChanged;

            m_AsyncOperation                   = null;
            Visible                            = false;
            m_RealControl.TaskLabel.Visible    = false;
            m_RealControl.CancelButton.Visible = false;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                // Hide runs before the inner control is disposed so the operation's event no
                // longer refers to this panel.
                Hide();
                m_RealControl.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
