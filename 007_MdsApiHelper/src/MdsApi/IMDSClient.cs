/*
 * Wraps a native connection handle, stored as an int, in a disposable client. The connect,
 * disconnect, error, connected and unicode members all forward that handle to MDSConnection calls,
 * and Connect first checks MDSVersion.VersionsMatch. KeepAlive starts a repeating timer, and each
 * tick sends a login-check message for the stored user id. The factories return the concrete
 * client or one of two simulators. MDSClient creates the handle in its constructor, and Dispose or
 * the finalizer destroys it and resets it to 0.
 */
using System;

namespace MdsApi
{
    public abstract partial class IMDSClient: IDisposable
    {
        /// <summary>
        /// A failed version check returns VersionError without touching the connection. Otherwise
        /// the native result is cast to OperationStatus, with 0 passed as the timeout.
        /// </summary>
        public OperationStatus Connect(String serverName, UInt16 serverPort)
        {
            if (!MDSVersion.VersionsMatch())
                return OperationStatus.VersionError;
            else
                return (OperationStatus)MDSConnection.MDSConnect(connection, serverName, serverPort, 0);
        }

        public OperationStatus Connect(String serverName, UInt16 serverPort, int timeoutInMillisec)
        {
            if (!MDSVersion.VersionsMatch())
                return OperationStatus.VersionError;
            else
                return (OperationStatus)MDSConnection.MDSConnect(connection, serverName, serverPort, timeoutInMillisec);
        }

        public void Disconnect()
        {
            MDSConnection.MDSDisconnect(connection);
        }

        public int GetLastNetworkError()
        {
            return MDSConnection.MDSGetLastNetworkError(connection);
        }

        /// <summary>
        /// Reads the native pointer as an ANSI string, and a null pointer gives null.
        /// </summary>
        public string GetLastErrorDescription()
        {
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(MDSConnection.MDSGetLastErrorDescription(connection));
        }

        public bool Connected
        {
            get
            {
                return MDSConnection.MDSIsConnected(connection);
            }
        }

        public abstract OperationStatus Receive(ref IMessage message);

        public abstract OperationStatus Receive(ref IMessage message, int timeoutInMillisec);

        public bool IsUnicode()
        {
            return MDSConnection.MDSIsUnicode(connection);
        }

        public void SetUnicode(bool unicode)
        {
            MDSConnection.MDSSetUnicode(connection, unicode);
        }

        /// <summary>
        /// Clamps the period to the range 30–180 seconds, so 10 becomes 30 and 600 becomes 180. A
        /// value of 60 gives a 60000 ms interval. AutoReset defaults to true, so the timer keeps
        /// firing on thread-pool threads until Dispose stops it.
        /// </summary>
        public void KeepAlive(int iTimerPeriodInSeconds, int userID)
        {
            if (iTimerPeriodInSeconds < 30)
                iTimerPeriodInSeconds = 30;

            if (iTimerPeriodInSeconds > 180)
                iTimerPeriodInSeconds = 180;

            // The id is stored before the timer is enabled, so the first tick already sees it.
            m_UserID = userID;
            timer = new System.Timers.Timer();
            timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
            timer.Interval = iTimerPeriodInSeconds * 1000; //ms
            timer.Enabled = true;
        }

        /// <summary>
        /// Every tick builds a header with type LoginCheckRequest and request id 0, but the message
        /// is sent only when m_UserID is above 0.
        /// </summary>
        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            IMessage msg = new Message();
            IMessageFolder folder = msg.CreateFolder(MessageFolderName.Header);
            folder.AddItem(new MessageItem(FID.MessageType, (int)MessageType.LoginCheckRequest));
            folder.AddItem(new MessageItem(FID.RequestID, 0));

            // if user is already logged in
            if (m_UserID > 0)
            {
                IMessageFolder loginCheckFolder = msg.CreateFolder(MessageFolderName.LoginCheckRequest);
                loginCheckFolder.AddItem(new MessageItem(FID.UserID, m_UserID));
                Send(msg);
            }
        }

        public static IMDSClient New()
        {
            return new MDSClient();
        }

        public static IMDSClient NewLogoutNotificationSimulator(int dueTimeSec)
        {
            return new MDSClient_LogoutNotificationSimulator(dueTimeSec);
        }

        public static IMDSClient NewReloadItemsNotificationSimulator(int dueTimeSec)
        {
            return new MDSClient_ReloadItemsNotificationSimulator(dueTimeSec);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose passes true and the finalizer passes false. Only the true path touches managed
        /// objects such as the timer, because during finalization they may already be collected.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose managed resources
                buffer = null;
                if (timer != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
            }

            // dispose unmanaged resources
            if (connection > 0)
                MDSConnection.MDSDestroyConnection(connection);

            // Because of the > 0 check above, the reset to 0 makes a repeated Dispose skip the
            // destroy call.
            connection = 0;
        }

        ~IMDSClient()
        {
            Dispose(false);
        }

        protected int m_UserID;

        protected byte[] buffer;
        protected byte[] errBuffer;
        protected int connection;
        protected System.Timers.Timer timer;

        /// <summary>
        /// The base constructor runs before the MDSClient constructor, so the 10240-byte and
        /// 1024-byte buffers exist before the handle is created.
        /// </summary>
        public IMDSClient()
        {
            m_UserID = 0;
            buffer = new Byte[10240]; //10kB
            errBuffer = new Byte[1024]; //1kB
        }
    }

    internal partial class MDSClient : IMDSClient
    {
        public MDSClient()
        {
            connection = MDSConnection.MDSCreateConnection();
        }

        public override OperationStatus Receive(ref IMessage message)
        {
            return Receive(ref message, 0);
        }
    }
}
