/*
 * Forwards video device listing, selection and preview control to a native library through
 * function pointers resolved by name with DllLoader. Callers must run loadDelegates first, then
 * setupCallbacks to register the configuration-changed callback, and unloadDelegates at the end.
 * Each async operation wraps a TaskCompletionSource in a callback delegate, pins that delegate
 * with a GCHandle and passes the handle to native code as pData; the native side answers by
 * calling the callback, which completes the task and frees the handle. The sync variants block on
 * the async task.
 */
using System;
using System.Threading.Tasks;
using raldaNo.RenderControlLibrary;
using raldaNo.Utils;

using System.Runtime.InteropServices;
using raldaNo;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace raldaNo.InterfaceLib
{
    public class VideoDeviceManagerImpl : IApplicationComponent, IVideoDeviceManager
    {
        public event EventHandler VideoDeviceConfigurationChanged;

        private DelGetVideoDevices m_delGetVideoRecordingDevices;
        private DelSetVideoDevices m_delSetVideoRecordingDevices;
        private DelSetVideoDeviceConfigurationChangedCallback m_delSetVideoDeviceConfigurationChangedCallback;
        /// <summary>
        /// Held in a field so the delegate stays reachable while native code keeps its function
        /// pointer; a collected delegate would leave the native side calling into freed memory.
        /// </summary>
        private DelVideoDeviceConfigurationChangedCallback m_delVideoDeviceConfigurationChangedCallback;
        private DelAddVideoPreviewControl m_delAddVideoPreviewControl;
        private DelRemoveVideoPreviewControl m_delRemoveVideoPreviewControl;
        private DelEnableVideoPreview m_delEnableVideoPreview;

        public bool loadDelegates(DllLoader dllLoader)
        {
            this.m_delGetVideoRecordingDevices = (DelGetVideoDevices)dllLoader.loadDelegate(typeof(DelGetVideoDevices), "getVideoRecordingDevices");
            this.m_delSetVideoRecordingDevices = (DelSetVideoDevices)dllLoader.loadDelegate(typeof(DelSetVideoDevices), "setVideoRecordingDevices");
            this.m_delSetVideoDeviceConfigurationChangedCallback = (DelSetVideoDeviceConfigurationChangedCallback)dllLoader.loadDelegate(typeof(DelSetVideoDeviceConfigurationChangedCallback), "setVideoDeviceConfigurationChangedCallback");
            this.m_delAddVideoPreviewControl = (DelAddVideoPreviewControl)dllLoader.loadDelegate(typeof(DelAddVideoPreviewControl), "addVideoPreviewControl");
            this.m_delRemoveVideoPreviewControl = (DelRemoveVideoPreviewControl)dllLoader.loadDelegate(typeof(DelRemoveVideoPreviewControl), "removeVideoPreviewControl");
            this.m_delEnableVideoPreview = (DelEnableVideoPreview)dllLoader.loadDelegate(typeof(DelEnableVideoPreview), "enableVideoPreview");
            // Any export not found makes the whole load fail, but the delegates already resolved
            // stay assigned.
            if (null == m_delGetVideoRecordingDevices || null == m_delSetVideoRecordingDevices || null == m_delSetVideoDeviceConfigurationChangedCallback || null == this.m_delAddVideoPreviewControl || null == this.m_delRemoveVideoPreviewControl || null == this.m_delEnableVideoPreview)
            {
                // Breaks only when a debugger is attached, so a missing export shows up while
                // debugging.
                if (Debugger.IsAttached) Debugger.Break();
                return false;
            }

            return true;
        }

        public bool setupCallbacks()
        {
            // The payload pointer is ignored; the event is raised synchronously on whatever thread
            // the native library calls back from.
            this.m_delVideoDeviceConfigurationChangedCallback = (IntPtr pData) =>
            {
                this.VideoDeviceConfigurationChanged?.Invoke(this, new EventArgs());
            };

            // Requires a successful loadDelegates, since invoking a null delegate throws
            // NullReferenceException; the result is always true.
            this.m_delSetVideoDeviceConfigurationChangedCallback(this.m_delVideoDeviceConfigurationChangedCallback, IntPtr.Zero);

            return true;
        }

        public void unloadDelegates()
        {
            // Handing native code a null pointer replaces the registered callback before the
            // managed delegate is dropped, so the pointer is not left registered once the delegate
            // becomes collectable; ?. skips this if loading never ran.
            this.m_delSetVideoDeviceConfigurationChangedCallback?.Invoke(null, IntPtr.Zero);
            this.m_delVideoDeviceConfigurationChangedCallback = null;

            this.m_delGetVideoRecordingDevices = null;
            this.m_delSetVideoRecordingDevices = null;
            this.m_delSetVideoDeviceConfigurationChangedCallback = null;
            this.m_delAddVideoPreviewControl = null;
            this.m_delRemoveVideoPreviewControl = null;
            this.m_delEnableVideoPreview = null;
        }

        public Task<QueryDevicesResult> getVideoRecordingDevicesAsync()
        {
            // The task completes only when native code invokes the callback, not when the native
            // call returns.
            TaskCompletionSource<QueryDevicesResult> taskSource = new TaskCompletionSource<QueryDevicesResult>();
            DelGetVideoDevicesCallbackFunction delCallback = (pData, eResult, structArray, uiLengthArray) =>
            {
                QueryDevicesResult result = new QueryDevicesResult();
                result.eResult = eResult;
                // Converts uiLengthArray native structs starting at structArray into managed
                // Device entries.
                result.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);
                taskSource.SetResult(result);

                // pData is the handle allocated for this same delegate, so freeing it here ends
                // the pinning once the result is delivered.
                GCHandle hDel = GCHandle.FromIntPtr(pData);
                hDel.Free();
            };

            // The GCHandle keeps delCallback alive until native code calls back; if it never does,
            // the handle is not freed and the task never completes.
            this.m_delGetVideoRecordingDevices(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)));

            return taskSource.Task;
        }

        public QueryDevicesResult getVideoRecordingDevicesSync()
        {
            Task<QueryDevicesResult> task = this.getVideoRecordingDevicesAsync();
            // Blocks the caller until the native callback runs, so the callback must arrive on
            // another thread or before Wait is reached.
            task.Wait();
            return task.Result;
        }

        public Task<ResultEnum> setVideoRecordingDeviceAsync(Device audioDevice)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelSetVideoDevicesCallbackFunction delCallback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);

                GCHandle hDel = GCHandle.FromIntPtr(pData);
                hDel.Free();
            };

            // The device's Identifier is sent as a UTF-16 string, per the LPWStr marshalling on
            // DelSetVideoDevices.
            this.m_delSetVideoRecordingDevices(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)), audioDevice.Identifier);

            return taskSource.Task;
        }

        public ResultEnum setVideoRecordingDeviceSync(Device audioDevice)
        {
            Task<ResultEnum> task = this.setVideoRecordingDeviceAsync(audioDevice);
            task.Wait();
            return task.Result;
        }

        public ResultEnum addVideoPreviewControl(DirectXRenderSlaveControl control)
        {
            // Passes the control's window handle; unlike the other operations this call returns
            // its result directly, with no callback.
            return this.m_delAddVideoPreviewControl(control.Handle);
        }

        public ResultEnum removeVideoPreviewControl(DirectXRenderSlaveControl control)
        {
            return this.m_delRemoveVideoPreviewControl(control.Handle);
        }

        public Task<ResultEnum> enableVideoPreviewAsync(bool bEnable)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelEnableVideoPreviewCallback delCallback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);

                GCHandle hDel = GCHandle.FromIntPtr(pData);
                hDel.Free();
            };

            // bEnable uses default delegate bool marshalling, a 4-byte Win32 BOOL.
            this.m_delEnableVideoPreview(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)), bEnable);

            return taskSource.Task;
        }

        public ResultEnum enableVideoPreviewSync(bool bEnable)
        {
            Task<ResultEnum> task = this.enableVideoPreviewAsync(bEnable);
            task.Wait();
            return task.Result;
        }

        #region function declarations
        /// <summary>
        /// Every native signature here uses Cdecl; the convention must match the exported functions
        /// or the stack is unbalanced on return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetVideoDevicesCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pStructArray, uint uiLength);

        /// <summary>
        /// pData is echoed back as the callback's first argument, which lets the callback free its
        /// own handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetVideoDevices(DelGetVideoDevicesCallbackFunction fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetVideoDevicesCallbackFunction(IntPtr pData, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetVideoDevices(DelSetVideoDevicesCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] String strDevice);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelVideoDeviceConfigurationChangedCallback(IntPtr pData);

        /// <summary>
        /// Registers one callback for configuration changes; setupCallbacks passes IntPtr.Zero as
        /// pData, and unloadDelegates passes a null callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetVideoDeviceConfigurationChangedCallback(DelVideoDeviceConfigurationChangedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelAddVideoPreviewControl(IntPtr hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelRemoveVideoPreviewControl(IntPtr hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableVideoPreviewCallback(IntPtr pData, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableVideoPreview(DelEnableVideoPreviewCallback fpCallback, IntPtr pData, bool bEnable);
        #endregion function declarations
    }
}
