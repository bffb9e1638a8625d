using System;
using System.Threading;
using System.Windows.Forms;

namespace ValbeZa.ExtDfPattern
{
    /// <summary>
    /// Waits for one message of type T. If a condition is given, the message must also satisfy it.
    /// </summary>
    public sealed class MessageWaiter<T> : MessageWaiter where T : IMessage
    {
        #region Variables

        private T message;
        private readonly Func<T, bool> additionalCondition;
        private readonly ExtDfBase host;

        /// <summary>
        /// Auto-reset, so each received message releases only one Wait.
        /// </summary>
        private readonly AutoResetEvent messageReceived;
        private readonly EventWaitHandle externalStopSignal;

        #endregion Variables


        #region Constructors and Destructor


        internal MessageWaiter(ExtDfBase host, EventWaitHandle externalStopSignal, Func<T, bool> additionalCondition)
        {
            this.host = host;
            this.externalStopSignal = externalStopSignal;
            this.additionalCondition = additionalCondition;
            this.messageReceived = new AutoResetEvent(false);
        }
        #endregion Constructors and Destructor


        #region Properties

        public T Message
        {
            get
            {
                return this.message;
            }
        }

        #endregion Properties


        #region Methods

        internal override bool Matches(IMessage message)
        {
            if (message is T)
            {
                if (this.additionalCondition == null)
                {
                    return true;
                }
                T arg = (T)((object)message);
                return this.additionalCondition(arg);
            }
            return false;
        }

        internal override void ProcessMessage(IMessage message)
        {
            // This is the pooled instance. Message can be overwritten when the next message of the
            // same type arrives.
            this.message = (T)((object)message);
            this.messageReceived.Set();
        }

        public bool Wait()
        {
            WaitHandle[] waitHandles = this.GetWaitHandles();
            // Index 0 is the message event. Any other index means a stop signal fired, and the
            // result is false.
            int num = WaitHandle.WaitAny(waitHandles);
            return num == 0;
        }

        public bool Wait(int milliseconds)
        {
            WaitHandle[] waitHandles = this.GetWaitHandles();
            int num = WaitHandle.WaitAny(waitHandles, milliseconds, false);
            return num == 0;
        }

        public bool WaitWithMessagePumping()
        {
            WaitHandle[] waitHandles = this.GetWaitHandles();
            while (true)
            {
                // A timeout of 4294967295 means wait forever. The flag 4 makes input that is
                // already queued wake the call. A result equal to the handle count means window
                // messages are waiting, so they are pumped and the wait loops.
                var num = NativeMethods.MsgWaitForMultipleObjectsEx((uint)waitHandles.Length, waitHandles, 4294967295u, 1279u, 4u);
                if (num == 0u)
                {
                    return true;
                }
                if (num < waitHandles.Length)
                {
                    return false;
                }
                Application.DoEvents();
            }
        }

        public bool WaitWithMessagePumping(int milliseconds)
        {
            WaitHandle[] waitHandles = this.GetWaitHandles();
            while (true)
            {
                // The full timeout starts again after every pump, so the total wait can exceed
                // milliseconds. The result 258 means timeout.
                var num = NativeMethods.MsgWaitForMultipleObjectsEx((uint)waitHandles.Length, waitHandles, (uint)milliseconds, 1279u, 4u);
                if (num == 258u)
                {
                    return false;
                }
                if (num == 0u)
                {
                    return true;
                }
                if (num < waitHandles.Length)
                {
                    return false;
                }
                Application.DoEvents();
            }
        }

        private WaitHandle[] GetWaitHandles()
        {
            WaitHandle[] result;
            if (this.externalStopSignal == null)
            {
                result = new WaitHandle[]
                {
                    this.messageReceived,
                    this.host.stopWaitEvent
                };
            }
            else
            {
                result = new WaitHandle[]
                {
                    this.messageReceived,
                    this.host.stopWaitEvent,
                    this.externalStopSignal
                };
            }
            return result;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public override void Dispose()
        {
            // Disposes the event first, so any Wait still running can throw. The waiter is removed
            // from the host even if disposal fails.
            this.Signal(true);
        }

        private void Signal(bool managed)
        {
            try
            {
                this.messageReceived.Dispose();
            }
            finally
            {
                this.host.RemoveWaiter(this);
            }
        }
        #endregion Methods
    }
}
