using System;
using System.Threading;
using System.Windows.Forms;

namespace ValbeZa.Tests
{
    /// <summary>
    /// Makes the test's thread the UI thread of what it builds, as the program's main thread is: Mono's WinForms
    /// context posts every continuation (a download's completion, a task continued on the current context) to one
    /// control made on the first thread of the process that built a control, and when that was another test's own
    /// thread, now gone, nothing pumps them. While this context is in place, it posts them to a control of this
    /// thread, which Application.DoEvents pumps, and controls built meanwhile leave it in place.
    /// </summary>
    internal sealed class TestThreadContext : SynchronizationContext, IDisposable
    {
        private readonly SynchronizationContext _previous = Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly Control _control = new Control();

        public TestThreadContext()
        {
            _control.CreateControl();
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SetSynchronizationContext(this);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _control.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            _control.Invoke(d, state);
        }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            SetSynchronizationContext(_previous);
            _control.Dispose();
        }
    }
}
