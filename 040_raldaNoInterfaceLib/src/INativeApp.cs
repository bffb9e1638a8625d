/*
 * Starts the native side from a DLL directory and prefix with logging options, shuts it down, and
 * reports when it stops.
 */
using raldaNo.InterfaceLib.NativeAppTypes;
using System;

namespace raldaNo.InterfaceLib
{
    public interface INativeApp
    {
        ResultEnum init(String strDllDirectory, String strDllPrefix, String strLogDirectory, LogSeverityEnum eLogSeverity, bool bFrameLogEnabled, bool bPerfLogEnabled);

        void destroy();

        event NativeAppStoppedEventHandler NativeAppStopped;
    }
}
