namespace ValbeZa.License.FirstStartWizart
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ValbeZa.License.Licensing;
    using ValbeZa.Plugins;

    /// <summary>
    /// Basic wizard step.
    /// Has buttons Cancel, Next, Back
    /// </summary>
    public class WizartStepPanel : AlroniaBaseUserControl
    {
        /// <summary>
        /// The parent dialog which handles the Wizard logic
        /// </summary>
        protected readonly CtlFirstStartupEverConfigurationDialog CtlFirstStart;

        /// <summary>
        /// Occurs when [state changed].
        /// </summary>
        internal EventHandler<bool?> StateChanged;

        /// <summary>
        /// Known feeds.
        /// </summary>
        protected readonly List<IDatafeedManagerAccountsRequestor> SupportedFeeds;

        /// <summary>
        /// Instance of License Validator.
        /// </summary>
        protected LicenseValidator LicenseValidator
        {
            // Get-only, so steps can use the license validator but cannot replace it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return core?.LicenseValidator as LicenseValidator; }
        }

        /// <summary>
        /// The core object
        /// </summary>
        private readonly ICore core;

        /// <summary>
        /// Gets the core.
        /// </summary>
        /// <value>The core.</value>
        protected ICore Core
        {
            // The backing field is readonly, so the core a step works against is fixed for the
            // panel's lifetime.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return core; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WizartStepPanel"/> class.
        /// REQUIRED BY DESIGNER.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WizartStepPanel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WizartStepPanel"/> class.
        /// </summary>
        /// <param name="core">The core object.</param>
        /// <param name="ctlFirstStart">CtlFirstStartupEverConfigurationDialog.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WizartStepPanel(ICore core, CtlFirstStartupEverConfigurationDialog ctlFirstStart)
        {
            this.core = core;
            CtlFirstStart = ctlFirstStart;
            SupportedFeeds = core.Plugins.OfType<IDatafeedManagerAccountsRequestor>().ToList();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Raises the <see cref="E:VisibleChanged" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                NotifyIfValid();
        }

        /// <summary>
        /// Changes the window size.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="hideStatus">if set to <c>true</c> [hide status].</param>
        /// <param name="hideToolbar">if set to <c>true</c> [hide toolbar].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ChangeWindowSize(System.Drawing.Size? size, bool hideStatus = false, bool hideToolbar = false)
        {
            CtlFirstStart?.ChangeWindowSize(size, hideStatus, hideToolbar);
        }

        /// <summary>
        /// Log and display a message
        /// </summary>
        /// <param name="message">Message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DisplayAndTrace(string message)
        {
            Display(message);
            Trace(message);
        }

        /// <summary>
        /// Display only a message
        /// </summary>
        /// <param name="message">Message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Display(string message)
        {
            CtlFirstStart?.SetDisplayMessage(message);
        }

        /// <summary>
        /// Trace the error only
        /// </summary>
        /// <param name="ex">An Exception instance containing the message to trace</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Trace(Exception ex)
        {
            Trace(ex.ToString());
        }

        /// <summary>
        /// Trace the error only
        /// </summary>
        /// <param name="message">Message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Trace(string message)
        {
            core?.Log?.Info(InfoLogLevel.Warning, "First start", "{0}", message);
        }

        /// <summary>
        /// Display only the warning message
        /// </summary>
        /// <param name="message">Message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ShowWarning(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Log and display message and error trace
        /// </summary>
        /// <param name="place">Message to display</param>
        /// <param name="ex">Exception thrown</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DisplayAndTrace(string place, Exception ex)
        {
            Display(place + ": " + ex.Message);
            Trace(ex);
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if valid; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool? IsValid()
        {
            // A nullable result gives a third state besides valid and invalid. StateChanged
            // carries the same bool? type, so this value can reach listeners unchanged.
            return true;
        }

        /// <summary>
        /// Notifies listeners about the validity state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyIfValid()
        {
            StateChanged?.Invoke(this, IsValid());
        }

        /// <summary>
        /// Gets the nav button settings.
        /// </summary>
        /// <returns>Dedicated list of states for cancel, back and next buttons</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Dictionary<DialogResult, NavButtonState> GetNavButtonSettings()
        {
            // Keyed by DialogResult, so cancel, back and next each map to at most one
            // NavButtonState. A dictionary cannot hold two states for the same button.
            return new Dictionary<DialogResult, NavButtonState>
            {
                { DialogResult.Cancel, new NavButtonState(Properties.Resources.Str_WizartStepPanel_GetNavButtonSettings_Cancel, true, true, 0) },
                { DialogResult.Retry, new NavButtonState(Properties.Resources.Str_WizartStepPanel_GetNavButtonSettings_Back, CanGoBack(), true, 2) },
                { DialogResult.OK, new NavButtonState(Properties.Resources.Str_WizartStepPanel_GetNavButtonSettings_Next, CanGoNext(), true, 3) }
            };
        }

        /// <summary>
        /// Passes the result.
        /// </summary>
        /// <param name="prevPanel">The prev panel.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PassResult(WizartStepPanel prevPanel)
        {
        }

        /// <summary>
        /// Override to disallow going back.
        /// </summary>
        /// <returns>True</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CanGoBack()
        {
            // The base step allows going back. Override this to return false where an earlier step
            // must not be revisited.
            return true;
        }

        /// <summary>
        /// Override to disallow going next.
        /// </summary>
        /// <returns>True</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CanGoNext()
        {
            // The base step allows going forward. Override this to return false until the step's
            // input permits continuing.
            return true;
        }
    }
}
