using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>What to do when the control to reach has no window handle yet.</summary>
    public enum ControlAccessRule
    {
        /// <summary>Run the action on the calling thread.</summary>
        RunNow,
        /// <summary>Run the action once the control's handle is created.</summary>
        WaitOnControlCreation,
    }

    /// <summary>Runs an action against a control on the thread that owns it.</summary>
    public static class ControlAccessExtensions
    {
        public static void AccessorForOtherControl(this Control owner, Control control, Action action, ControlAccessRule rule = ControlAccessRule.RunNow)
        {
            if (!control.IsHandleCreated && rule == ControlAccessRule.WaitOnControlCreation)
            {
                EventHandler onCreated = null;
                onCreated = (sender, e) =>
                {
                    control.HandleCreated -= onCreated;
                    action();
                };
                control.HandleCreated += onCreated;
                return;
            }

            if (control.IsHandleCreated && control.InvokeRequired)
                control.BeginInvoke(action);
            else
                action();
        }
    }

    /// <summary>Runs an action on the thread that owns a control, one at a time for that control.</summary>
    public static class ControlLockExtensions
    {
        /// <summary>Waits for the action to run on the control's thread; a disposed control runs nothing.</summary>
        public static void PerformWithLock(this Control owner, Control control, Action action)
        {
            if (control.IsDisposed || control.Disposing)
                return;

            if (control.IsHandleCreated && control.InvokeRequired)
            {
                control.Invoke((Action)(() => PerformWithLock(owner, control, action)));
                return;
            }

            lock (control)
                action();
        }
    }

    /// <summary>An error passed on to the application's exception handling.</summary>
    public class AlroniaException : Exception
    {
        public AlroniaException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public AlroniaException(string message) : base(message)
        {
        }

        /// <summary>Logs the error with the core's log and throws it on.</summary>
        public static void Throw(Exception exception, ICore core)
        {
            core?.Log?.InfoException(nameof(AlroniaException), exception);
            throw new AlroniaException(exception.Message, exception);
        }
    }
}
