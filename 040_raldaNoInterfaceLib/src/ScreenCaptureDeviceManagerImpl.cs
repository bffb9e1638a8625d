/*
 * Wraps native screen-capture functions, loaded by export name from a DLL, behind a managed
 * interface for listing monitors and windows, getting the full-desktop device, switching the
 * capture device, taking screenshots and driving preview controls. loadDelegates must succeed
 * first, then setupCallbacks registers the monitor-change callback, and unloadDelegates
 * deregisters it before the delegate fields are cleared. Most native calls report back through a
 * callback: each Async method allocates a GCHandle to a per-call callback delegate and passes it
 * as pData, and the callback fills a TaskCompletionSource and frees that handle. Each Sync method
 * calls its Async twin and blocks on the returned task.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

using raldaNo.Utils;
using raldaNo.RenderControlLibrary;

namespace raldaNo.InterfaceLib
{
    /// <summary>
    /// Native-sided implementation of the IScreenCaptureManager in c#.
    /// Loads delegates from the given dll wrapper and implements all methods with a c# friendly interface.
    /// </summary>
    public class ScreenCaptureDeviceManagerImpl : IApplicationComponent, IScreenCaptureManager
    {

        ///////////////////////////////
        //  Native Methods
        //////////////////////////////

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetScreenCaptureDevices(DelGetScreenCaptureDevicesCallbackFunction fpCallback, IntPtr pData);

        /// <summary>
        /// Native callback that receives a result code plus a pointer to pStructArray holding
        /// uiLength device structs; the managed side converts that array inside the callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetScreenCaptureDevicesCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pStructArray, UInt32 uiLength);
        /// <summary>
        /// Monitors and windows share one delegate type because both native functions have the same
        /// signature.
        /// </summary>
        private DelGetScreenCaptureDevices m_delGetMonitors;
        private DelGetScreenCaptureDevices m_delGetWindows;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetFullDesktopDevice(DelGetFullDesktopDeviceCallbackFunction fpCallback, IntPtr pData);

        /// <summary>
        /// The Device argument is built by the custom marshaler named in the type string, so the
        /// callback receives a managed Device rather than a raw pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetFullDesktopDeviceCallbackFunction(IntPtr pData, ResultEnum eResult, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.DeviceStructMarshaler")] Device device);
        private DelGetFullDesktopDevice m_delGetFullDesktop;

        /// <summary>
        /// The device identifier crosses to native code as a null-terminated UTF-16 string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetScreenCaptureDevice(DelSetScreenCaptureDeviceCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetScreenCaptureDeviceCallbackFunction(IntPtr pData, ResultEnum eResult);
        private DelSetScreenCaptureDevice m_delSetScreenCaptureDevice;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetMonitorConfigurationChangedCallback(DelMonitorConfigurationChangedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelMonitorConfigurationChangedCallback(IntPtr pData);

        private DelSetMonitorConfigurationChangedCallback m_delSetMonitorConfigurationChangedCallback;

        /// <summary>
        /// Kept in a field so the garbage collector keeps this delegate alive for as long as native
        /// code may call the function pointer made from it; a delegate held only in a local could
        /// be collected after setupCallbacks returns.
        /// </summary>
        private DelMonitorConfigurationChangedCallback m_delMonitorConfigurationChangedCallback;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetScreenshot(DelGetScreenshotCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

        /// <summary>
        /// ptrBitmapInfo is converted only when eResult is Success.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetScreenshotCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr ptrBitmapInfo);
        private DelGetScreenshot m_delGetScreenshot;

        /// <summary>
        /// Unlike the other native functions, the add and remove functions return their result
        /// directly instead of through a callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelAddScreenCapturePreviewControl(IntPtr hWnd);

        private DelAddScreenCapturePreviewControl m_delAddScreenCapturePreviewControl;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelRemoveScreenCapturePreviewControl(IntPtr hWnd);
        private DelRemoveScreenCapturePreviewControl m_delRemoveScreenCapturePreviewControl;

        /// <summary>
        /// bEnable uses default bool marshaling, which sends a 4-byte Win32 BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableScreenCapturePreview(DelEnableScreenCapturePreviewCallback fpCallback, IntPtr pData, bool bEnable);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableScreenCapturePreviewCallback(IntPtr pData, ResultEnum eResult);
        private DelEnableScreenCapturePreview m_delEnableScreenCapturePreview;

        /// <summary>
        /// Loads the needed delegates from the given dll wrapper.
        /// </summary>
        /// <param name="dllLoader">The loaded dll wrapper to load the delegates from.</param>
        /// <returns>bool indicating success.</returns>
        public bool loadDelegates(DllLoader dllLoader)
        {
            // loadDelegate receives the delegate type and the export name; a null result is
            // treated as a load failure by the check below.
            m_delGetMonitors =  (DelGetScreenCaptureDevices)dllLoader.loadDelegate(typeof(DelGetScreenCaptureDevices), "getMonitors");
            m_delGetWindows = (DelGetScreenCaptureDevices)dllLoader.loadDelegate(typeof(DelGetScreenCaptureDevices), "getWindows");
            m_delGetFullDesktop = (DelGetFullDesktopDevice)dllLoader.loadDelegate(typeof(DelGetFullDesktopDevice), "getFullDesktop");

            m_delGetScreenshot = (DelGetScreenshot)dllLoader.loadDelegate(typeof(DelGetScreenshot), "getScreenshot");

            m_delSetScreenCaptureDevice =  (DelSetScreenCaptureDevice)dllLoader.loadDelegate(typeof(DelSetScreenCaptureDevice), "setScreenCaptureDevice");
            m_delSetMonitorConfigurationChangedCallback = (DelSetMonitorConfigurationChangedCallback)dllLoader.loadDelegate(typeof(DelSetMonitorConfigurationChangedCallback), "setMonitorConfigurationChangedCallback");

            m_delAddScreenCapturePreviewControl = (DelAddScreenCapturePreviewControl)dllLoader.loadDelegate(typeof(DelAddScreenCapturePreviewControl), "addScreenCapturePreviewControl");
            m_delRemoveScreenCapturePreviewControl = (DelRemoveScreenCapturePreviewControl)dllLoader.loadDelegate(typeof(DelRemoveScreenCapturePreviewControl), "removeScreenCapturePreviewControl");
            m_delEnableScreenCapturePreview = (DelEnableScreenCapturePreview)dllLoader.loadDelegate(typeof(DelEnableScreenCapturePreview), "enableScreenCapturePreview");

            if (m_delGetMonitors != null
                && m_delGetWindows != null
                && m_delGetFullDesktop != null
                && m_delSetScreenCaptureDevice != null
                && m_delSetMonitorConfigurationChangedCallback != null
                && m_delAddScreenCapturePreviewControl != null
                && m_delRemoveScreenCapturePreviewControl != null
                && m_delEnableScreenCapturePreview != null
                )
            {
                return true;
            }
            else
            {
                // Stops in an attached debugger so a failed load is noticed during development;
                // without a debugger the method just returns false.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                return false;
            }

        }

        /// <summary>
        /// Set up any callbacks required for the internal functionality.
        /// Has to be called after the delegates are loaded.
        /// </summary>
        public bool setupCallbacks()
        {
            // The callback ignores pData, so IntPtr.Zero is passed at registration; the event is
            // raised on whatever thread the native side calls back from.
            m_delMonitorConfigurationChangedCallback = delegate (IntPtr pData)
            {
                MonitorConfigurationChanged?.Invoke(this, new EventArgs());
            };
            // Invokes the loaded setter without a null check, so loadDelegates must have succeeded
            // first; otherwise this throws NullReferenceException.
            m_delSetMonitorConfigurationChangedCallback(m_delMonitorConfigurationChangedCallback, IntPtr.Zero );

            return true;
        }

        /// <summary>
        /// Unloads all loaded delegates.
        /// </summary>
        public void unloadDelegates()
        {
            // Passes null as fpCallback while the managed callback is still referenced, so the
            // native side is handed null before the delegate it was given can be collected; the
            // null-conditional skips this if loading never set the setter.
            m_delSetMonitorConfigurationChangedCallback?.Invoke(null, IntPtr.Zero);

            m_delSetMonitorConfigurationChangedCallback = null;
            m_delMonitorConfigurationChangedCallback = null;

            m_delGetMonitors =  null;
            m_delGetWindows = null;
            m_delSetScreenCaptureDevice = null;
            m_delSetMonitorConfigurationChangedCallback = null;

            m_delAddScreenCapturePreviewControl = null;
            m_delRemoveScreenCapturePreviewControl = null;
            m_delEnableScreenCapturePreview = null;

        }

        /// <summary>
        /// Request the available monitors async.
        /// </summary>
        /// <returns>Task with the result.</returns>
        public Task<QueryDevicesResult> getMonitorsAsync()
        {
            // One completion source per request; the callback below is the only thing that
            // completes it.
            var taskSource = new TaskCompletionSource<QueryDevicesResult>();
            DelGetScreenCaptureDevicesCallbackFunction callback = delegate (IntPtr pData, ResultEnum eResult, IntPtr structArray, UInt32 uiLengthArray)
            {
                QueryDevicesResult result = new QueryDevicesResult();
                result.eResult = eResult;
                // Turns uiLengthArray structs starting at structArray into Device objects while
                // still inside the callback, where the native buffer has been handed over.
                result.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);

                taskSource.SetResult(result);
                // The handle is freed only after the result is set, so the delegate stays rooted
                // until its own work has finished.
                GCHandle.FromIntPtr(pData).Free();
            };
            // GCHandle.Alloc keeps the callback delegate reachable until the callback frees the
            // handle through pData; without it, the delegate could be collected while native code
            // still holds its pointer. The handle's IntPtr form doubles as pData, so each request
            // carries its own handle.
            m_delGetMonitors(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)) );
            // The task completes when native code invokes the callback, which may already have
            // happened here if the call back was synchronous.
            return taskSource.Task;
        }

        /// <summary>
        /// Request the available monitors sync.
        /// </summary>
        /// <returns>Result.</returns>
        public QueryDevicesResult getMonitorsSync()
        {
            var task = getMonitorsAsync();
            // Blocks the calling thread until the native callback runs; Wait has no timeout, so it
            // waits as long as that takes.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Request the fullscreen screen-capture device async.
        /// </summary>
        /// <returns>Task with the result.</returns>
        public Task<QueryDeviceResult> getFullDesktopAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDeviceResult>();
            DelGetFullDesktopDeviceCallbackFunction callback = delegate (IntPtr pData, ResultEnum eResult, Device device)
            {
                QueryDeviceResult result = new QueryDeviceResult();
                result.eResult= eResult;
                // The device argument arrives already converted by the custom marshaler, so it is
                // stored as is.
                result.device = device;

                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            // Same handle pattern as getMonitorsAsync: the callback frees the handle after setting
            // the result.
            m_delGetFullDesktop(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        /// <summary>
        /// Request the fullscreen screen-capture device sync.
        /// </summary>
        /// <returns>Result</returns>
        public QueryDeviceResult getFullDesktopSync()
        {
            var task = getFullDesktopAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Request the available windows async.
        /// </summary>
        /// <returns>Task with the result.</returns>
        public Task<QueryDevicesResult> getWindowsAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDevicesResult>();
            // Identical to getMonitorsAsync except for the native function called.
            DelGetScreenCaptureDevicesCallbackFunction callback = delegate (IntPtr pData, ResultEnum eResult, IntPtr structArray, UInt32 uiLengthArray)
            {
                QueryDevicesResult result = new QueryDevicesResult();
                result.eResult = eResult;
                result.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);

                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delGetWindows(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        /// <summary>
        /// Request the available windows sync.
        /// </summary>
        /// <returns>Result.</returns>
        public QueryDevicesResult getWindowsSync()
        {
            var task = getWindowsAsync();
            // Blocks until the windows callback has completed the task.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Changes the screen capture device to the given device async.
        /// </summary>
        /// <param name="audioDevice">The device to change to.</param>
        /// <returns>Task with the result.</returns>
        public Task<ResultEnum> setScreenCaptureDeviceAsync(Device audioDevice)
        {

            var taskSource = new TaskCompletionSource<ResultEnum>();
            DelSetScreenCaptureDeviceCallbackFunction callback = delegate (IntPtr pData, ResultEnum eResult)
            {
                // Only the result code comes back; there is no payload to convert.
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            // Only the Identifier string is passed to native code, so audioDevice must be
            // non-null.
            m_delSetScreenCaptureDevice(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), audioDevice.Identifier);
            return taskSource.Task;

        }

        /// <summary>
        /// Changes the screen capture device to the given device sync.
        /// </summary>
        /// <param name="audioDevice">The device to change to.</param>
        /// <returns>Result.</returns>
        public ResultEnum setScreenCaptureDeviceSync(Device audioDevice)
        {

            var task = setScreenCaptureDeviceAsync(audioDevice);
            // Blocks until the native side reports the device switch result.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Adds the given render slave control as preview output.
        /// </summary>
        /// <param name="control">The control to add.</param>
        /// <returns>Result.</returns>
        public ResultEnum addScreenCapturePreviewControl(DirectXRenderSlaveControl control)
        {
            // Passes the control's Handle to native code as a preview target and returns the
            // native result synchronously, without a task.
            return m_delAddScreenCapturePreviewControl(control.Handle);
        }

        /// <summary>
        /// Removes the given render slave control as preview output.
        /// </summary>
        /// <param name="control">The control to remove.</param>
        /// <returns>Result.</returns>
        public ResultEnum removeScreenCapturePreviewControl(DirectXRenderSlaveControl control)
        {
            // Hands native code the same Handle value that addScreenCapturePreviewControl passed
            // for this control.
            return m_delRemoveScreenCapturePreviewControl(control.Handle);
        }

        /// <summary>
        /// Turns the preview rendering of all controls on or off async.
        /// </summary>
        /// <param name="bEnable">true to enable, false to disable.</param>
        /// <returns>Task with the result</returns>
        public Task<ResultEnum> enableScreenCapturePreviewAsync(bool bEnable)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();
            DelEnableScreenCapturePreviewCallback callback = delegate (IntPtr pData, ResultEnum eResult)
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            // Same handle pattern; bEnable applies to all registered preview controls at once.
            m_delEnableScreenCapturePreview(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), bEnable);
            return taskSource.Task;
        }

        /// <summary>
        /// Turns the preview rendering of all controls on or off sync.
        /// </summary>
        /// <param name="bEnable">true to enable, false to disable.</param>
        /// <returns>Result.</returns>
        public ResultEnum enableScreenCapturePreviewSync(bool bEnable)
        {
            var task = enableScreenCapturePreviewAsync(bEnable);
            task.Wait();
            return task.Result;
        }


        /// <summary>
        /// Requests a screenshot from the given device async.
        /// </summary>
        /// <returns>Task with the result.</returns>
        public Task<ScreenCaptureManagerTypes.ScreenshotResult> getScreenshotAsync(Device device)
        {
            var taskSource = new TaskCompletionSource<ScreenCaptureManagerTypes.ScreenshotResult>();
            DelGetScreenshotCallbackFunction callback = delegate (IntPtr pData, ResultEnum eResult, IntPtr ptrBitmapInfo)
            {
                ScreenCaptureManagerTypes.ScreenshotResult result = new ScreenCaptureManagerTypes.ScreenshotResult();
                result.eResult = eResult;
                // On failure the bitmap pointer is not read, and bitmapScreenshot keeps its
                // default value.
                if (eResult == ResultEnum.Success)
                {
                    result.bitmapScreenshot = BitmapMarshalHelper.marshal(ptrBitmapInfo);
                }

                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            // device.Identifier selects the device to capture, passed as a UTF-16 string.
            m_delGetScreenshot(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), device.Identifier);
            return taskSource.Task;
        }

        /// <summary>
        /// Requests a screenshot from the given device sync.
        /// </summary>
        /// <returns>Result.</returns>
        public ScreenCaptureManagerTypes.ScreenshotResult getScreenshotSync(Device device)
        {
            var task = getScreenshotAsync(device);
            // Blocks until the screenshot callback has completed the task.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Raised from the monitor-change callback registered in setupCallbacks, always with an
        /// empty EventArgs.
        /// </summary>
        public event EventHandler MonitorConfigurationChanged;
    }

}
