using System;
using System.Runtime.InteropServices;

namespace MdsApi
{
    ///<summary>This class wraps an interface to the native MDS Connection Library
    ///for use from C#. The native library is not served: each call goes to the managed stand-in
    ///MdsConnection.NativeConnection (stubs/MdsConnection).</summary>
    internal class MDSConnection
    {
        ///<summary>Creates unique connection handle</summary>
        ///<returns>Connection handle - might be used in other MDSConnection calls</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern int MDSCreateConnection();
#else
        public static int MDSCreateConnection()
            => MdsConnection.NativeConnection.MDSCreateConnection();
#endif

        ///<summary>Destroys connection handle allocated by MDSCreateConnection method</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<returns>Non-zero value if managed to destroy - zero otherwise.</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern int MDSDestroyConnection(int handle);
#else
        public static int MDSDestroyConnection(int handle)
            => MdsConnection.NativeConnection.MDSDestroyConnection(handle);
#endif
        
        ///<summary>Connects to the specified connection server</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<param name="serverName">Server name or IP address we need to connect in
        /// <i>null-terminated</i> string</param>
        ///<param name="serverPort">Server port number to connect to</param>
        ///<param name="timeOutInMillisec">Timeout value used by TCP connection</param>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern int MDSConnect(int handle,
            [MarshalAs(UnmanagedType.LPStr)] string serverName, ushort serverPort, int timeOutInMillisec);
#else
        public static int MDSConnect(int handle,
            string serverName, ushort serverPort, int timeOutInMillisec)
            => MdsConnection.NativeConnection.MDSConnect(handle, serverName, serverPort, timeOutInMillisec);
#endif

        ///<summary>Disconnects from the currently connected server</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern void MDSDisconnect(int handle);
#else
        public static void MDSDisconnect(int handle)
            => MdsConnection.NativeConnection.MDSDisconnect(handle);
#endif

        ///<summary>Returns the last network error (if is)</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<returns>Code of the last error that was occurred while attempting
        ///to process a network data</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern int MDSGetLastNetworkError(int handle);
#else
        public static int MDSGetLastNetworkError(int handle)
            => MdsConnection.NativeConnection.MDSGetLastNetworkError(handle);
#endif

        ///<summary>Returns the description of the last network error</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<returns>Text description of the last network error occurred</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern IntPtr MDSGetLastErrorDescription(int handle);
#else
        public static IntPtr MDSGetLastErrorDescription(int handle)
            => MdsConnection.NativeConnection.MDSGetLastErrorDescription(handle);
#endif

        ///<summary>Determines whether current connection is established</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<returns>True if connected - otherwise - False</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern bool MDSIsConnected(int handle);
#else
        public static bool MDSIsConnected(int handle)
            => MdsConnection.NativeConnection.MDSIsConnected(handle);
#endif

        ///<summary>Sends a data buffer over the network</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<param name="buffer">Contains a data byte array to transfer</param>
        ///<param name="bufferSize">Number of bytes in the buffer to send</param>
        ///<returns>Zero if failed - otherwise - number of bytes were sent</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public unsafe static extern int MDSSend(int handle, void* buffer, int bufferSize);
#else
        public unsafe static int MDSSend(int handle, void* buffer, int bufferSize)
            => MdsConnection.NativeConnection.MDSSend(handle, buffer, bufferSize);
#endif

        ///<summary>Receives data from network</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<param name="buffer">Contains a pointer to the received byte data</param>
        ///<param name="bufferSize">Size in bytess of the buffer</param>
        ///<param name="bytesWritten">Number of bytes recevied from a server in blocking mode</param>
        ///<param name="timeoutInMillisec">Timeout set to nonblocking mode - 0 if in blocking</param>
        ///<returns>Zero if error while receivining data - otherwise - non-zero.
        ///In case of error, use MDSGetLastNetworkError to determine the desciption of the error</returns>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public unsafe static extern int MDSReceive(int handle, void* buffer, int bufferSize, ref int bytesWritten, int timeoutInMillisec);
#else
        public unsafe static int MDSReceive(int handle, void* buffer, int bufferSize, ref int bytesWritten, int timeoutInMillisec)
            => MdsConnection.NativeConnection.MDSReceive(handle, buffer, bufferSize, ref bytesWritten, timeoutInMillisec);
#endif

        ///<summary>Determines whether the connection uses Unicode transport</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern bool MDSIsUnicode(int handle);
#else
        public static bool MDSIsUnicode(int handle)
            => MdsConnection.NativeConnection.MDSIsUnicode(handle);
#endif

        ///<summary>Sets the specified unicode or ASCII to the connection handle</summary>
        ///<param name="handle">Handle returned by a previous call to the CreateConnection</param>
        ///<param name="unicode">Specify true to set to unicode transport</param>
        ///<remarks>Should be set prior to call MDSConnect</remarks>
#if UNRESOLVED_API // the native MDSConnection.dll is not served: the managed stand-in (stubs/MdsConnection) answers
        [DllImport("MDSConnection.dll")]
        public static extern void MDSSetUnicode(int handle, bool unicode);
#else
        public static void MDSSetUnicode(int handle, bool unicode)
            => MdsConnection.NativeConnection.MDSSetUnicode(handle, unicode);
#endif
    }
}
