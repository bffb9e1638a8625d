/*
 * Declares native-layer startup from a DLL directory and prefix, shutdown, and a stopped event.
 */
using System;

namespace raldaNo.InterfaceLib
{
    public interface INativeApp
    {
        event NativeAppTypes.NativeAppStoppedEventHandler NativeAppStopped;

        ResultEnum init(String strDllDirectory, String strDllPrefix, bool bLoggingEnabled);

        void destroy();
    }
}
