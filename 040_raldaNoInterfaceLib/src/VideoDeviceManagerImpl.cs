/*
 * Bridges the video device contract to a native library through function pointers looked up by
 * name. loadDelegates must succeed first, because every other member calls through the delegate
 * fields and throws if they are null. setupCallbacks then registers the configuration change
 * callback, and unloadDelegates unregisters it and clears the fields. Each Async operation pins a
 * one-shot managed callback with a GCHandle and passes that handle to native code as pData. When
 * native code calls back, the callback completes a TaskCompletionSource and frees its own handle.
 * Each Sync form starts the Async form and blocks until that callback arrives.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using raldaNo.RenderControlLibrary;
using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
    public class VideoDeviceManagerImpl: IApplicationComponent, IVideoDeviceManager
    {
        /// <summary>
        /// Cdecl native callback that receives the pinned handle, a result, a pointer to an array
        /// of device structs and the element count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetVideoDevicesCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pStructArray, UInt32 uiLength);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetVideoDevices(DelGetVideoDevicesCallbackFunction fpCallback, IntPtr pData);

        /// <summary>
        /// The runtime finds the custom marshaler for the device argument by this type name string,
        /// so renaming or moving that class breaks the call at runtime rather than at build.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetVideoDeviceCallbackFunction(IntPtr pData, ResultEnum eResult, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.DeviceStructMarshaler")] Device device);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetVideoDevice(DelGetVideoDeviceCallbackFunction fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetVideoDevicesCallbackFunction(IntPtr pData, ResultEnum eResult);

        /// <summary>
        /// The device identifier is marshaled as a pointer to a null-terminated UTF-16 string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetVideoDevices(DelSetVideoDevicesCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetVideoDeviceConfigurationChangedCallback(DelVideoDeviceConfigurationChangedCallback fpCallback, IntPtr pData);

        /// <summary>
        /// The callback carries only a pData pointer, and the handler ignores it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelVideoDeviceConfigurationChangedCallback(IntPtr pData);

        /// <summary>
        /// Preview controls are attached and detached synchronously by window handle, with no
        /// callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelAddVideoPreviewControl(IntPtr hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelRemoveVideoPreviewControl(IntPtr hWnd);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableVideoPreviewCallback(IntPtr pData, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableVideoPreview(DelEnableVideoPreviewCallback fpCallback, IntPtr pData, bool bEnable);

        private DelGetVideoDevices m_delGetVideoRecordingDevices;
        private DelGetVideoDevice m_delGetVideoRecordingDevice;
        private DelSetVideoDevices m_delSetVideoRecordingDevice;
        private DelSetVideoDeviceConfigurationChangedCallback m_delSetVideoDeviceConfigurationChangedCallback;
        /// <summary>
        /// Holds the registered delegate so the garbage collector cannot reclaim it while native
        /// code keeps a pointer to it; setupCallbacks creates it instead of loading it from the
        /// library.
        /// </summary>
        private DelVideoDeviceConfigurationChangedCallback m_delVideoDeviceConfigurationChangedCallback;
        private DelAddVideoPreviewControl m_delAddVideoPreviewControl;
        private DelRemoveVideoPreviewControl m_delRemoveVideoPreviewControl;
        private DelEnableVideoPreview m_delEnableVideoPreview;
        public event EventHandler VideoDeviceConfigurationChanged;

        public bool loadDelegates(DllLoader dllLoader)
        {
            // Each function is looked up by its exported name; a null from the loader is treated
            // as a failure below.
            this.m_delGetVideoRecordingDevices = (DelGetVideoDevices)dllLoader.loadDelegate(typeof(DelGetVideoDevices), "getVideoRecordingDevices");
            this.m_delGetVideoRecordingDevice = (DelGetVideoDevice)dllLoader.loadDelegate(typeof(DelGetVideoDevice), "getVideoRecordingDevice");
            this.m_delSetVideoRecordingDevice = (DelSetVideoDevices)dllLoader.loadDelegate(typeof(DelSetVideoDevices), "setVideoRecordingDevice");
            this.m_delSetVideoDeviceConfigurationChangedCallback = (DelSetVideoDeviceConfigurationChangedCallback)dllLoader.loadDelegate(typeof(DelSetVideoDeviceConfigurationChangedCallback), "setVideoDeviceConfigurationChangedCallback");
            this.m_delAddVideoPreviewControl = (DelAddVideoPreviewControl)dllLoader.loadDelegate(typeof(DelAddVideoPreviewControl), "addVideoPreviewControl");
            this.m_delRemoveVideoPreviewControl = (DelRemoveVideoPreviewControl)dllLoader.loadDelegate(typeof(DelRemoveVideoPreviewControl), "removeVideoPreviewControl");
            this.m_delEnableVideoPreview = (DelEnableVideoPreview)dllLoader.loadDelegate(typeof(DelEnableVideoPreview), "enableVideoPreview");

            // All seven lookups must succeed, so one missing export fails the whole component,
            // though the delegates that were found stay assigned.
            if (this.m_delGetVideoRecordingDevices != null && this.m_delGetVideoRecordingDevice != null && this.m_delSetVideoRecordingDevice != null && this.m_delSetVideoDeviceConfigurationChangedCallback != null && this.m_delAddVideoPreviewControl != null && this.m_delRemoveVideoPreviewControl != null && this.m_delEnableVideoPreview != null)
            {
                return true;
            }
            else
            {
                // Breaks into a debugger only if one is attached; either way the method returns
                // false.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                return false;
            }
        }


        /// <summary>
        /// Must run after loadDelegates, because it calls the loaded registration delegate, which
        /// is null until then.
        /// </summary>
        public bool setupCallbacks()
        {
            // Raises the event directly on whatever thread native code calls from, so subscribers
            // that touch UI controls must marshal back themselves.
            this.m_delVideoDeviceConfigurationChangedCallback = (pData) =>
            {
                VideoDeviceConfigurationChanged?.Invoke(this, new EventArgs());
            };

            // Passes IntPtr.Zero as pData because the handler reaches this instance through its
            // closure rather than through a pinned handle.
            this.m_delSetVideoDeviceConfigurationChangedCallback(this.m_delVideoDeviceConfigurationChangedCallback, IntPtr.Zero);

            return true;
        }


        public void unloadDelegates()
        {
            // Hands native code a null callback before the stored delegate is dropped; the
            // null-conditional call does nothing if loading never set the registration delegate.
            this.m_delSetVideoDeviceConfigurationChangedCallback?.Invoke(null, IntPtr.Zero);
            this.m_delSetVideoDeviceConfigurationChangedCallback = null;
            this.m_delVideoDeviceConfigurationChangedCallback = null;

            // With the fields cleared, any later call throws a NullReferenceException until
            // loadDelegates runs again.
            this.m_delGetVideoRecordingDevices = null;
            this.m_delGetVideoRecordingDevice = null;
            this.m_delSetVideoRecordingDevice = null;
            this.m_delSetVideoDeviceConfigurationChangedCallback = null;
            this.m_delAddVideoPreviewControl = null;
            this.m_delRemoveVideoPreviewControl = null;
            this.m_delEnableVideoPreview = null;
        }

        /// <summary>
        /// Example: native code calls back with Success, a struct array and a length of 2. The
        /// helper's output becomes aryDevices, SetResult completes the task, and the handle in
        /// pData is freed.
        /// </summary>
        public Task<QueryDevicesResult> getVideoRecordingDevicesAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDevicesResult>();

            DelGetVideoDevicesCallbackFunction delCallback = (pData, eResult, structArray, uiLengthArray) =>
            {
                QueryDevicesResult result = new QueryDevicesResult();
                result.eResult = eResult;
                result.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);

                taskSource.SetResult(result);

                // Free delegate
                GCHandle.FromIntPtr(pData).Free();
            };

            // GCHandle.Alloc keeps the lambda and its captured taskSource reachable until the
            // callback frees the handle. The handle value goes to native code as pData, and the
            // callback uses it to find and free the handle.
            this.m_delGetVideoRecordingDevices(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)));
            return taskSource.Task;
        }

        /// <summary>
        /// Blocks the calling thread until the native callback completes the task; if the callback
        /// never runs, Wait never returns.
        /// </summary>
        public QueryDevicesResult getVideoRecordingDevicesSync()
        {
            Task<QueryDevicesResult> task = this.getVideoRecordingDevicesAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Uses the same pinned one-shot callback pattern as the device list query, with the single
        /// device built by the custom marshaler.
        /// </summary>
        public Task<QueryDeviceResult> getVideoRecordingDeviceAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDeviceResult>();

            DelGetVideoDeviceCallbackFunction delCallback = (pData, eResult, device) =>
            {
                QueryDeviceResult result = new QueryDeviceResult();
                result.eResult = eResult;
                result.device = device;

                taskSource.SetResult(result);

                // Free delegate
                GCHandle.FromIntPtr(pData).Free();
            };

            this.m_delGetVideoRecordingDevice(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)));
            return taskSource.Task;
        }

        public QueryDeviceResult getVideoRecordingDeviceSync()
        {
            Task<QueryDeviceResult> task = this.getVideoRecordingDeviceAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Sends the device's Identifier string to native code; the callback carries only a result
        /// code.
        /// </summary>
        public Task<ResultEnum> setVideoRecordingDeviceAsync(Device audioDevice)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();

            DelSetVideoDevicesCallbackFunction delCallback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);

                // Free delegate
                GCHandle.FromIntPtr(pData).Free();
            };

            this.m_delSetVideoRecordingDevice(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)), audioDevice.Identifier);
            return taskSource.Task;
        }

        public ResultEnum setVideoRecordingDeviceSync(Device audioDevice)
        {
            Task<ResultEnum> task = this.setVideoRecordingDeviceAsync(audioDevice);
            task.Wait();
            return task.Result;
        }


        /// <summary>
        /// Runs synchronously and returns the native result directly for the control's window
        /// handle.
        /// </summary>
        public ResultEnum addVideoPreviewControl(DirectXRenderSlaveControl control)
        {
            return this.m_delAddVideoPreviewControl(control.Handle);
        }


        public ResultEnum removeVideoPreviewControl(DirectXRenderSlaveControl control)
        {
            return this.m_delRemoveVideoPreviewControl(control.Handle);
        }


        /// <summary>
        /// Turns the preview on or off with the same pinned callback pattern; by default the bool
        /// is marshaled as a 4-byte Win32 BOOL.
        /// </summary>
        public Task<ResultEnum> enableVideoPreviewAsync(bool bEnable)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();

            DelEnableVideoPreviewCallback delCallback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);

                // Free delegate
                GCHandle.FromIntPtr(pData).Free();
            };

            this.m_delEnableVideoPreview(delCallback, GCHandle.ToIntPtr(GCHandle.Alloc(delCallback)), bEnable);
            return taskSource.Task;
        }

        public ResultEnum enableVideoPreviewSync(bool bEnable)
        {
            Task<ResultEnum> task = this.enableVideoPreviewAsync(bEnable);
            task.Wait();
            return task.Result;
        }
    }

}
