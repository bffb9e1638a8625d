#region Using directives

using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Drawing.Drawing2D;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using Nevron.UI;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Core.AlroniaMessagesViewer
{
    /// <summary>
    /// Shows one server message in an embedded browser component, with its caption, theme colours
    /// and buttons.
    /// </summary>
    internal class CtlMessage : AlroniaBaseUserControl
    {
        private readonly IBrowserComponent _browserComponent;
        // ReSharper disable once NotAccessedField.Local
        private readonly IServerMessage _message;

        private readonly ICore _core;

        /// <summary>
        /// Tracks whether the browser component has been set up, so setup and content display can
        /// tell a ready browser from one not yet created.
        /// </summary>
        private bool _browserInitialized;

        private IContainer components;
        private NButton nButton1;
        private NButton nButton2;
        private NButton nButton3;

        public CtlMessage(ICore core, IServerMessage message)
        {
        }

        /// <summary>
        /// Handles link clicks raised by the browser; the event args can cancel the navigation.
        /// </summary>
        private void _browserComponent_LinkClicked(object sender, LinkClickedCancelEventArgs e)
        {
        }

        private void UpdateCaption()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
        }

        private void LocalizeLabels()
        {
        }

        private void HandleThemes()
        {
        }

        private bool InitializeBrowserComponents()
        {
            return true;
        }

        private void ShowContent()
        {
        }

        /// <summary>
        /// Static, so link checking depends only on the URI and not on the control's state.
        /// </summary>
        private static bool ValidateLink(Uri uri)
        {
            return true;
        }

        public IServerMessage Message => null;

        private void CtlMessage_SizeChanged(object sender, EventArgs e)
        {
        }

        private void AdjustLayout()
        {
        }

        private void CtlMessage_Paint(object sender, EventArgs e)
        {
        }

        private void RefreshContent()
        {
        }

        private void MiWeb_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting cancel to true keeps the control open.
        /// </summary>
        public override void OnClosing(ref bool cancel)
        {
        }

        protected override void DisposeControl(bool disposing)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        private void UpdateColors(Control control)
        {
        }
    }
}
