// Stand-in for the native MDSConnection.dll of the market-data server (007 MdsApi): a plain stand-in, as the
// vendor's servers can't be had. It hands out connection handles and refuses every connect: no server answers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MdsConnection
{
    public static class NativeConnection
    {
        /// <summary>The network error a refused connect leaves (the Windows sockets code for "connection refused").</summary>
        public const int ConnectionRefused = 10061;

        private static readonly Dictionary<int, string> LastErrors = new Dictionary<int, string>();
        private static int _lastHandle;

        public static int MDSCreateConnection()
        {
            lock (LastErrors)
            {
                LastErrors[++_lastHandle] = null;
                return _lastHandle;
            }
        }

        public static int MDSDestroyConnection(int handle)
        {
            lock (LastErrors)
                return LastErrors.Remove(handle) ? 1 : 0;
        }

        /// <summary>Returns the failed status (not 0, the connected one) and keeps the error for the handle.</summary>
        public static int MDSConnect(int handle, string serverName, ushort serverPort, int timeOutInMillisec)
        {
            lock (LastErrors)
                LastErrors[handle] = "MDS connection stand-in: no market-data server answers at " + serverName + ":" + serverPort;
            return 1;
        }

        public static void MDSDisconnect(int handle)
        {
        }

        public static int MDSGetLastNetworkError(int handle)
        {
            lock (LastErrors)
                return LastErrors.TryGetValue(handle, out var error) && error != null ? ConnectionRefused : 0;
        }

        public static IntPtr MDSGetLastErrorDescription(int handle)
        {
            string error;
            lock (LastErrors)
                LastErrors.TryGetValue(handle, out error);
            return error == null ? IntPtr.Zero : Marshal.StringToHGlobalAnsi(error);
        }

        public static bool MDSIsConnected(int handle) => false;

        public static unsafe int MDSSend(int handle, void* buffer, int bufferSize) => 0;

        public static unsafe int MDSReceive(int handle, void* buffer, int bufferSize, ref int bytesWritten, int timeoutInMillisec)
        {
            bytesWritten = 0;
            return 0;
        }

        public static bool MDSIsUnicode(int handle) => false;

        public static void MDSSetUnicode(int handle, bool unicode)
        {
        }
    }
}
