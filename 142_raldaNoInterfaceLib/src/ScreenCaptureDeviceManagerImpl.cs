/*
 * Binds native screen-capture exports, looked up by name through a DllLoader, to Cdecl delegates
 * and exposes them as Task-based methods with blocking Sync twins. loadDelegates must run first.
 * setupCallbacks then registers the monitor-change notification, and unloadDelegates unregisters
 * it and drops every delegate. Each asynchronous call wraps a one-shot callback in a GCHandle,
 * hands that handle to native code as pData, and completes a TaskCompletionSource when native code
 * calls back; the callback then frees its own handle. Every Sync method blocks on the matching
 * Async task.
 */
using raldaNo.RenderControlLibrary;
using raldaNo.Utils;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public class ScreenCaptureDeviceManagerImpl : IApplicationComponent, IScreenCaptureManager
    {
        /// <summary>
        /// Raised from the native monitor-configuration callback registered in setupCallbacks, on
        /// whichever thread invokes that callback, always with empty EventArgs.
        /// </summary>
        public event EventHandler MonitorConfigurationChanged;

        /// <summary>
        /// Resolves each export by name. Returns false, first breaking into an attached debugger,
        /// when any pointer named in the check below is null. The public methods invoke these
        /// fields without null checks, so they rely on a successful load.
        /// </summary>
        public bool loadDelegates(DllLoader dllLoader)
        {
            m_delGetMonitors = (DelGetScreenCaptureDevices)dllLoader.loadDelegate(typeof(DelGetScreenCaptureDevices), "getMonitors");
            m_delGetWindows = (DelGetScreenCaptureDevices)dllLoader.loadDelegate(typeof(DelGetScreenCaptureDevices), "getWindows");
            m_delGetScreenshot = (DelGetScreenshot)dllLoader.loadDelegate(typeof(DelGetScreenshot), "getScreenshot");
            m_delSetScreenCaptureDevice = (DelSetScreenCaptureDevice)dllLoader.loadDelegate(typeof(DelSetScreenCaptureDevice), "setScreenCaptureDevice");
            m_delSetMonitorConfigurationChangedCallback = (DelSetMonitorConfigurationChangedCallback)dllLoader.loadDelegate(typeof(DelSetMonitorConfigurationChangedCallback), "setMonitorConfigurationChangedCallback");

            m_delAddScreenCapturePreviewControl = (DelAddScreenCapturePreviewControl)dllLoader.loadDelegate(typeof(DelAddScreenCapturePreviewControl), "addScreenCapturePreviewControl");
            m_delRemoveScreenCapturePreviewControl = (DelRemoveScreenCapturePreviewControl)dllLoader.loadDelegate(typeof(DelRemoveScreenCapturePreviewControl), "removeScreenCapturePreviewControl");
            m_delEnableScreenCapturePreview = (DelEnableScreenCapturePreview)dllLoader.loadDelegate(typeof(DelEnableScreenCapturePreview), "enableScreenCapturePreview");

            if (m_delGetMonitors != null && m_delGetWindows != null && m_delSetScreenCaptureDevice != null && m_delSetMonitorConfigurationChangedCallback != null && m_delAddScreenCapturePreviewControl != null && m_delRemoveScreenCapturePreviewControl != null && m_delEnableScreenCapturePreview != null)
            {
                return true;
            }
            else
            {
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                return false;
            }
        }

        public bool setupCallbacks()
        {
            // Stored in a field rather than a local so the delegate stays reachable for as long as
            // native code holds its function pointer; a collected delegate would leave native code
            // calling into freed thunk memory.
            m_delMonitorConfigurationChangedCallback = (IntPtr pData) =>
            {
                // Copying the event to a local means a handler removed between the null check and
                // the call cannot cause a NullReferenceException.
                var changeEvent = this.MonitorConfigurationChanged;

                if (changeEvent != null)
                {
                    changeEvent(this, new EventArgs());
                }
            };

            // pData is IntPtr.Zero because the lambda already captures this and needs no context
            // back from native code.
            m_delSetMonitorConfigurationChangedCallback(m_delMonitorConfigurationChangedCallback, IntPtr.Zero);

            return true;
        }

        /// <summary>
        /// Passes null to the native setter before clearing the managed field, so native code is
        /// told to stop calling back before the delegate becomes collectable. The null check means
        /// this does nothing native if that export never loaded.
        /// </summary>
        public void unloadDelegates()
        {
            if (m_delSetMonitorConfigurationChangedCallback != null)
            {
                m_delSetMonitorConfigurationChangedCallback(null, IntPtr.Zero);
            }

            m_delMonitorConfigurationChangedCallback = null;
            m_delGetMonitors = null;
            m_delGetWindows = null;
            m_delSetScreenCaptureDevice = null;
            m_delSetMonitorConfigurationChangedCallback = null;
            m_delAddScreenCapturePreviewControl = null;
            m_delRemoveScreenCapturePreviewControl = null;
            m_delEnableScreenCapturePreview = null;
        }

        /// <summary>
        /// The task completes only when native code invokes the callback. Nothing here faults or
        /// cancels it, so it stays pending if no callback arrives.
        /// </summary>
        public Task<QueryDevicesResult> getMonitorsAsync()
        {
            TaskCompletionSource<QueryDevicesResult> taskSource = new TaskCompletionSource<QueryDevicesResult>();

            // The callback recovers its GCHandle from pData, so it can release the handle itself
            // once the result is delivered.
            DelGetScreenCaptureDevicesCallbackFunction callbackFunction =
                delegate (IntPtr pData, ResultEnum eResult, IntPtr structArray, uint uiLengthArray)
                {
                    QueryDevicesResult queryResult = new QueryDevicesResult();
                    queryResult.eResult = eResult;
                    // structArray and uiLengthArray go to DeviceStructArrayMarshalHelper, and its
                    // output becomes aryDevices; the native pointer is read only inside this
                    // callback.
                    queryResult.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);
                    // The result is set before the handle is freed. A second invocation of the
                    // same callback would make SetResult throw InvalidOperationException.
                    taskSource.SetResult(queryResult);
                    GCHandle.FromIntPtr(pData).Free();
                };

            // GCHandle.Alloc with the default type makes a normal handle that keeps the delegate
            // alive without pinning it, and ToIntPtr turns that handle into the pData value the
            // callback decodes.
            m_delGetMonitors(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));

            return taskSource.Task;
        }

        /// <summary>
        /// Blocks the caller until the native callback sets the result. If native code calls back
        /// synchronously inside getMonitors, the task is already complete and Wait returns at once.
        /// </summary>
        public QueryDevicesResult getMonitorsSync()
        {
            Task<QueryDevicesResult> task = getMonitorsAsync();

            task.Wait();

            return task.Result;
        }

        /// <summary>
        /// Same request pattern as getMonitorsAsync, but it calls the getWindows export; the result
        /// has the same QueryDevicesResult shape.
        /// </summary>
        public Task<QueryDevicesResult> getWindowsAsync()
        {
            TaskCompletionSource<QueryDevicesResult> taskSource = new TaskCompletionSource<QueryDevicesResult>();

            DelGetScreenCaptureDevicesCallbackFunction callbackFunction =
                delegate (IntPtr pData, ResultEnum eResult, IntPtr structArray, uint uiLengthArray)
                {
                    QueryDevicesResult queryResult = new QueryDevicesResult();
                    queryResult.eResult = eResult;
                    queryResult.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);
                    taskSource.SetResult(queryResult);
                    GCHandle.FromIntPtr(pData).Free();
                };

            m_delGetWindows(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));

            return taskSource.Task;
        }

        /// <summary>
        /// Blocks until the getWindows callback has delivered its result.
        /// </summary>
        public QueryDevicesResult getWindowsSync()
        {
            Task<QueryDevicesResult> task = getWindowsAsync();

            task.Wait();

            return task.Result;
        }

        /// <summary>
        /// Sends the device's Identifier as a null-terminated UTF-16 string (LPWStr) and completes
        /// with whatever ResultEnum native code reports.
        /// </summary>
        public Task<ResultEnum> setScreenCaptureDeviceAsync(Device audioDevice)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();

            DelSetScreenCaptureDeviceCallbackFunction callbackFunction =
                delegate (IntPtr pData, ResultEnum eResult)
                {
                    taskSource.SetResult(eResult);
                    GCHandle.FromIntPtr(pData).Free();
                };

            m_delSetScreenCaptureDevice(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)), audioDevice.Identifier);

            return taskSource.Task;
        }

        public ResultEnum setScreenCaptureDeviceSync(Device audioDevice)
        {
            Task<ResultEnum> task = setScreenCaptureDeviceAsync(audioDevice);

            task.Wait();

            return task.Result;
        }

        /// <summary>
        /// Synchronous, with no callback: the control's Handle is passed as the hWnd argument and
        /// the native ResultEnum is returned directly.
        /// </summary>
        public ResultEnum addScreenCapturePreviewControl(DirectXRenderSlaveControl control)
        {
            return m_delAddScreenCapturePreviewControl(control.Handle);
        }

        /// <summary>
        /// Mirrors addScreenCapturePreviewControl, identifying the control by the same Handle
        /// value.
        /// </summary>
        public ResultEnum removeScreenCapturePreviewControl(DirectXRenderSlaveControl control)
        {
            return m_delRemoveScreenCapturePreviewControl(control.Handle);
        }

        /// <summary>
        /// bEnable is marshaled as a 4-byte Win32 BOOL, per the MarshalAs attribute on
        /// DelEnableScreenCapturePreview.
        /// </summary>
        public Task<ResultEnum> enableScreenCapturePreviewAsync(bool bEnable)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();

            DelEnableScreenCapturePreviewCallback callbackFunction =
                delegate (IntPtr pData, ResultEnum eResult)
                {
                    taskSource.SetResult(eResult);
                    GCHandle.FromIntPtr(pData).Free();
                };

            m_delEnableScreenCapturePreview(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)), bEnable);

            return taskSource.Task;
        }

        public ResultEnum enableScreenCapturePreviewSync(bool bEnable)
        {
            Task<ResultEnum> task = enableScreenCapturePreviewAsync(bEnable);

            task.Wait();

            return task.Result;
        }

        /// <summary>
        /// BitmapMarshalHelper converts the native bitmap pointer into bitmapScreenshot inside the
        /// callback, before SetResult, while the pointer is still in scope of the native call.
        /// </summary>
        public Task<ScreenCaptureManagerTypes.ScreenshotResult> getScreenshotAsync(Device device)
        {
            TaskCompletionSource<ScreenCaptureManagerTypes.ScreenshotResult> taskSource = new TaskCompletionSource<ScreenCaptureManagerTypes.ScreenshotResult>();

            DelGetScreenshotCallbackFunction callbackFunction =
                delegate (IntPtr pData, ResultEnum eResult, IntPtr ptrBitmapInfo)
                {
                    ScreenCaptureManagerTypes.ScreenshotResult screenshotResult = new ScreenCaptureManagerTypes.ScreenshotResult();
                    screenshotResult.eResult = eResult;
                    screenshotResult.bitmapScreenshot = BitmapMarshalHelper.marshal(ptrBitmapInfo);
                    taskSource.SetResult(screenshotResult);
                    GCHandle.FromIntPtr(pData).Free();
                };

            m_delGetScreenshot(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)), device.Identifier);

            return taskSource.Task;
        }

        public ScreenCaptureManagerTypes.ScreenshotResult getScreenshotSync(Device device)
        {
            Task<ScreenCaptureManagerTypes.ScreenshotResult> task = getScreenshotAsync(device);

            task.Wait();

            return task.Result;
        }

        /// <summary>
        /// Every native signature below is Cdecl, and the exports must use the same convention; a
        /// mismatch corrupts the stack on each call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelGetScreenCaptureDevices(DelGetScreenCaptureDevicesCallbackFunction fpCallback, IntPtr pData);

        /// <summary>
        /// The callback treats pData as the GCHandle passed with the request and frees it, so that
        /// value must come back unchanged.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelGetScreenCaptureDevicesCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pStructArray, uint uiLength);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelSetScreenCaptureDevice(DelSetScreenCaptureDeviceCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelSetScreenCaptureDeviceCallbackFunction(IntPtr pData, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelSetMonitorConfigurationChangedCallback(DelMonitorConfigurationChangedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelMonitorConfigurationChangedCallback(IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelGetScreenshot(DelGetScreenshotCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelGetScreenshotCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr ptrBitmapInfo);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate ResultEnum DelAddScreenCapturePreviewControl(IntPtr hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate ResultEnum DelRemoveScreenCapturePreviewControl(IntPtr hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelEnableScreenCapturePreview(DelEnableScreenCapturePreviewCallback fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.Bool)] bool bEnable);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelEnableScreenCapturePreviewCallback(IntPtr pData, ResultEnum eResult);

        /// <summary>
        /// Set by loadDelegates and nulled by unloadDelegates.
        /// </summary>
        private DelGetScreenCaptureDevices m_delGetMonitors;
        private DelGetScreenCaptureDevices m_delGetWindows;
        private DelSetScreenCaptureDevice m_delSetScreenCaptureDevice;
        private DelSetMonitorConfigurationChangedCallback m_delSetMonitorConfigurationChangedCallback;
        private DelMonitorConfigurationChangedCallback m_delMonitorConfigurationChangedCallback;
        private DelGetScreenshot m_delGetScreenshot;
        private DelAddScreenCapturePreviewControl m_delAddScreenCapturePreviewControl;
        private DelRemoveScreenCapturePreviewControl m_delRemoveScreenCapturePreviewControl;
        private DelEnableScreenCapturePreview m_delEnableScreenCapturePreview;
    }

}
