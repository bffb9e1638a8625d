/*
 * Wraps a set of native audio functions, loaded as Cdecl delegates, in a managed device manager
 * that offers async and blocking variants of each operation. loadDelegates must succeed first.
 * setupCallbacks then registers the configuration-change callback, and unloadDelegates detaches it
 * and drops every delegate. Each async method pins a one-shot callback with a GCHandle and passes
 * the handle as pData. When native code calls back, the callback completes a TaskCompletionSource
 * and frees the handle. Two long-lived callbacks are kept in fields and forward native
 * notifications to the public events.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
    public class AudioDeviceManagerImpl : IApplicationComponent, IAudioDeviceManager
    {
        /// <summary>
        /// Raised from the native configuration-change callback, on whatever thread native code
        /// uses, with empty EventArgs. It is not raised until setupCallbacks has registered that
        /// callback.
        /// </summary>
        public event EventHandler AudioDeviceConfigurationChanged;
        /// <summary>
        /// Receives the level percentage forwarded unchanged from native code, and only while
        /// reporting is switched on through enableAudioRecordVolumeLevelReporting.
        /// </summary>
        public event AudioDeviceManagerTypes.AudioRecordVolumeLevelEventHandler AudioRecordVolumeLevel;

        /// <summary>
        /// Resolves each of the eleven native exports by name into its delegate field, and returns
        /// true only if every one was found. This must run before any other method, because they
        /// call these fields without null checks. On failure, the fields that did resolve stay
        /// assigned.
        /// </summary>
        public bool loadDelegates(DllLoader dllLoader)
        {
            m_delGetAudioPlaybackDevices = (DelGetAudioDevices)dllLoader.loadDelegate(typeof(DelGetAudioDevices), "getAudioPlaybackDevices");
            m_delGetAudioRecordingDevices = (DelGetAudioDevices)dllLoader.loadDelegate(typeof(DelGetAudioDevices), "getAudioRecordingDevices");
            m_delSetAudioPlaybackDevice = (DelSetAudioDevice)dllLoader.loadDelegate(typeof(DelSetAudioDevice), "setAudioPlaybackDevice");
            m_delSetAudioRecordingDevice = (DelSetAudioDevice)dllLoader.loadDelegate(typeof(DelSetAudioDevice), "setAudioRecordingDevice");
            m_delSetAudioDeviceConfigurationChangedCallback = (DelSetAudioDeviceConfigurationChangedCallback)dllLoader.loadDelegate(typeof(DelSetAudioDeviceConfigurationChangedCallback), "setAudioDeviceConfigurationChangedCallback");
            m_delGetAudioPlaybackDevice = (DelGetAudioDevice)dllLoader.loadDelegate(typeof(DelGetAudioDevice), "getAudioPlaybackDevice");
            m_delGetAudioRecordingDevice = (DelGetAudioDevice)dllLoader.loadDelegate(typeof(DelGetAudioDevice), "getAudioRecordingDevice");
            m_delSetAudioPlaybackVolume = (DelSetAudioPlaybackVolume)dllLoader.loadDelegate(typeof(DelSetAudioPlaybackVolume), "setAudioPlaybackVolume");
            m_delMuteAudioPlayback = (DelMuteAudioPlayback)dllLoader.loadDelegate(typeof(DelMuteAudioPlayback), "muteAudioPlayback");
            // The export name ends in Capturing, although the field and the public method speak of
            // reporting.
            m_delEnableAudioRecordVolumeLevelReporting = (DelEnableAudioRecordVolumeLevelReporting)dllLoader.loadDelegate(typeof(DelEnableAudioRecordVolumeLevelReporting), "enableAudioRecordVolumeLevelCapturing");
            m_delPlayAudioTestSound = (DelPlayAudioTestSound)dllLoader.loadDelegate(typeof(DelPlayAudioTestSound), "playAudioTestSound");

            if (m_delGetAudioPlaybackDevices != null &&
                    m_delGetAudioRecordingDevices != null &&
                    m_delSetAudioPlaybackDevice != null &&
                    m_delSetAudioRecordingDevice != null &&
                    m_delSetAudioDeviceConfigurationChangedCallback != null &&
                    m_delGetAudioPlaybackDevice != null &&
                    m_delGetAudioRecordingDevice != null &&
                    m_delSetAudioPlaybackVolume != null &&
                    m_delMuteAudioPlayback != null &&
                    m_delEnableAudioRecordVolumeLevelReporting != null &&
                    m_delPlayAudioTestSound != null)
            {
                return true;
            }
            else
            {
                // With a debugger attached, a missing export stops execution here before false is
                // returned; without one, it just returns false.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                return false;
            }
        }

        /// <summary>
        /// Requires a successful loadDelegates, because it calls the registration delegate
        /// directly. Always returns true.
        /// </summary>
        public bool setupCallbacks()
        {
            // create callback delegates
            m_delAudioDeviceConfigurationChangedCallback = (pData) =>
            {
                // invoke user event
                AudioDeviceConfigurationChanged?.Invoke(this, new EventArgs());
            };

            // register callbacks
            m_delSetAudioDeviceConfigurationChangedCallback(m_delAudioDeviceConfigurationChangedCallback, IntPtr.Zero);

            // create callback delegates (no callbacks registered)
            m_delAudioRecordVolumeLevelCallback = (pData, uiLevelPercent) =>
            {
                // Runs on the native caller's thread. uiLevelPercent goes straight to subscribers,
                // with no range check on the managed side.
                AudioRecordVolumeLevel?.Invoke(this, uiLevelPercent);
            };

            return true;
        }

        /// <summary>
        /// Passes a null callback through the registration export, then clears every delegate
        /// field. The null-conditional call lets this run even when loading stopped early.
        /// Afterwards, any other public method throws NullReferenceException until loadDelegates
        /// runs again.
        /// </summary>
        public void unloadDelegates()
        {
            // unregister callbacks
            m_delSetAudioDeviceConfigurationChangedCallback?.Invoke(null, IntPtr.Zero);
            // discard delegates
            m_delSetAudioDeviceConfigurationChangedCallback = null;
            // The managed callbacks are dropped only after native code was handed null, so they
            // stay reachable for as long as native code could still call them.
            m_delAudioDeviceConfigurationChangedCallback = null;
            m_delAudioRecordVolumeLevelCallback = null;

            // discard delegates
            m_delGetAudioPlaybackDevices = null;
            m_delGetAudioRecordingDevices = null;
            m_delSetAudioPlaybackDevice = null;
            m_delSetAudioRecordingDevice = null;
            m_delSetAudioDeviceConfigurationChangedCallback = null;
            m_delGetAudioPlaybackDevice = null;
            m_delGetAudioRecordingDevice = null;
            m_delSetAudioPlaybackVolume = null;
            m_delMuteAudioPlayback = null;
            m_delEnableAudioRecordVolumeLevelReporting = null;
            m_delPlayAudioTestSound = null;
        }

        /// <summary>
        /// GCHandle.Alloc keeps the callback reachable while native code holds its function
        /// pointer. The handle's IntPtr travels as pData and comes back to the callback, which
        /// frees it. The task completes on the native caller's thread.
        /// </summary>
        public Task<QueryDevicesResult> getAudioPlaybackDevicesAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDevicesResult>();
            DelGetAudioDevicesCallbackFunction callback = (pData, eResult, structArray, uiLengthArray) =>
            {
                QueryDevicesResult result = new QueryDevicesResult();
                result.eResult = eResult;
                // Copies uiLengthArray consecutive device structs into managed Device objects; a
                // length of zero gives an empty array.
                result.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);
                // Native code is expected to call back exactly once, because a second SetResult on
                // the same source throws InvalidOperationException.
                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delGetAudioPlaybackDevices(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        /// <summary>
        /// Blocks the caller until the native callback has run; if native code never calls back,
        /// this never returns.
        /// </summary>
        public QueryDevicesResult getAudioPlaybackDevicesSync()
        {
            var task = getAudioPlaybackDevicesAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Same pattern as the playback query, but against the recording export.
        /// </summary>
        public Task<QueryDevicesResult> getAudioRecordingDevicesAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDevicesResult>();
            DelGetAudioDevicesCallbackFunction callback = (pData, eResult, structArray, uiLengthArray) =>
            {
                QueryDevicesResult result = new QueryDevicesResult();
                result.eResult = eResult;
                result.aryDevices = DeviceStructArrayMarshalHelper.marshal(structArray, uiLengthArray);
                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delGetAudioRecordingDevices(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        public QueryDevicesResult getAudioRecordingDevicesSync()
        {
            var task = getAudioRecordingDevicesAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// audioDevice must be non-null. Its Identifier is sent as a UTF-16 string, and the task
        /// carries only the ResultEnum that native code reports.
        /// </summary>
        public Task<ResultEnum> setAudioPlaybackDeviceAsync(Device audioDevice)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();
            DelAudioDeviceManagerResultCallbackFunction callback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delSetAudioPlaybackDevice(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), audioDevice.Identifier);
            return taskSource.Task;
        }

        /// <summary>
        /// Blocks until the native callback reports the outcome of the device switch.
        /// </summary>
        public ResultEnum setAudioPlaybackDeviceSync(Device audioDevice)
        {
            var task = setAudioPlaybackDeviceAsync(audioDevice);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Mirrors setAudioPlaybackDeviceAsync for the recording side, sending the Identifier
        /// through the recording export.
        /// </summary>
        public Task<ResultEnum> setAudioRecordingDeviceAsync(Device audioDevice)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();
            DelAudioDeviceManagerResultCallbackFunction callback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delSetAudioRecordingDevice(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), audioDevice.Identifier);
            return taskSource.Task;
        }

        public ResultEnum setAudioRecordingDeviceSync(Device audioDevice)
        {
            var task = setAudioRecordingDeviceAsync(audioDevice);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// DeviceStructMarshaler builds the device argument from the native struct pointer before
        /// this lambda runs, so the result already holds a managed Device.
        /// </summary>
        public Task<QueryDeviceResult> getAudioRecordingDeviceAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDeviceResult>();
            DelGetDeviceCallbackFunction callback = (pData, eResult, device) =>
            {
                QueryDeviceResult result = new QueryDeviceResult();
                result.eResult = eResult;
                result.device = device;
                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delGetAudioRecordingDevice(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        public QueryDeviceResult getAudioRecordingDeviceSync()
        {
            var task = getAudioRecordingDeviceAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Playback counterpart of getAudioRecordingDeviceAsync, with the same handle and
        /// completion handling.
        /// </summary>
        public Task<QueryDeviceResult> getAudioPlaybackDeviceAsync()
        {
            var taskSource = new TaskCompletionSource<QueryDeviceResult>();
            DelGetDeviceCallbackFunction callback = (pData, eResult, device) =>
            {
                QueryDeviceResult result = new QueryDeviceResult();
                result.eResult = eResult;
                result.device = device;
                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delGetAudioPlaybackDevice(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        public QueryDeviceResult getAudioPlaybackDeviceSync()
        {
            var task = getAudioPlaybackDeviceAsync();
            task.Wait();
            return task.Result;
        }

        public ResultEnum setAudioPlaybackVolumeSync(uint uiPercent)
        {
            var task = setAudioPlaybackVolumeAsync(uiPercent);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// uiPercent is forwarded unchanged, because no range is enforced here; a value such as 150
        /// reaches native code as given.
        /// </summary>
        public Task<ResultEnum> setAudioPlaybackVolumeAsync(uint uiPercent)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();
            DelAudioDeviceManagerResultCallbackFunction callback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delSetAudioPlaybackVolume(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), uiPercent);
            return taskSource.Task;
        }

        public ResultEnum muteAudioPlaybackSync(bool bMute)
        {
            var task = muteAudioPlaybackAsync(bMute);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// bMute goes through default delegate bool marshaling, which is a four-byte Win32 BOOL.
        /// </summary>
        public Task<ResultEnum> muteAudioPlaybackAsync(bool bMute)
        {
            var taskSource = new TaskCompletionSource<ResultEnum>();
            DelAudioDeviceManagerResultCallbackFunction callback = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delMuteAudioPlayback(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)), bMute);
            return taskSource.Task;
        }

        /// <summary>
        /// Passing the stored callback turns reporting on, and passing null turns it off. pData is
        /// always IntPtr.Zero, since that callback never reads it. Before setupCallbacks the stored
        /// callback is still null, so enabling at that point also hands native code null.
        /// </summary>
        public void enableAudioRecordVolumeLevelReporting(bool bEnable)
        {
            m_delEnableAudioRecordVolumeLevelReporting(bEnable ? m_delAudioRecordVolumeLevelCallback : null, IntPtr.Zero);
        }

        /// <summary>
        /// The export takes no callback, so nothing reports when or whether the sound played.
        /// </summary>
        public void playAudioTestSound()
        {
            m_delPlayAudioTestSound();
        }

        /// <summary>
        /// Function pointers resolved by loadDelegates; they are null before loading and after
        /// unloadDelegates.
        /// </summary>
        private DelGetAudioDevices m_delGetAudioPlaybackDevices;
        private DelGetAudioDevices m_delGetAudioRecordingDevices;
        private DelSetAudioDevice m_delSetAudioPlaybackDevice;
        private DelSetAudioDevice m_delSetAudioRecordingDevice;
        private DelSetAudioDeviceConfigurationChangedCallback m_delSetAudioDeviceConfigurationChangedCallback;
        /// <summary>
        /// Held in a field so the registered delegate cannot be collected while native code keeps
        /// its function pointer.
        /// </summary>
        private DelAudioDeviceConfigurationChangedCallback m_delAudioDeviceConfigurationChangedCallback;
        private DelGetAudioDevice m_delGetAudioPlaybackDevice;
        private DelGetAudioDevice m_delGetAudioRecordingDevice;
        private DelSetAudioPlaybackVolume m_delSetAudioPlaybackVolume;
        private DelMuteAudioPlayback m_delMuteAudioPlayback;
        private DelEnableAudioRecordVolumeLevelReporting m_delEnableAudioRecordVolumeLevelReporting;
        /// <summary>
        /// Kept in a field for the same reason, because native code may call it for as long as
        /// reporting is enabled.
        /// </summary>
        private DelAudioRecordVolumeLevelCallback m_delAudioRecordVolumeLevelCallback;
        private DelPlayAudioTestSound m_delPlayAudioTestSound;

        /// <summary>
        /// Every export uses the Cdecl convention, and each declaration here must match its native
        /// signature exactly, or the stack is corrupted.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetAudioDevices(DelGetAudioDevicesCallbackFunction fpCallback, IntPtr pData);

        /// <summary>
        /// strDevice is marshaled as a null-terminated UTF-16 string that is valid only for the
        /// duration of the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetAudioDevice(DelAudioDeviceManagerResultCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetAudioDevice(DelGetDeviceCallbackFunction fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetAudioDeviceConfigurationChangedCallback(DelAudioDeviceConfigurationChangedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetAudioPlaybackVolume(DelAudioDeviceManagerResultCallbackFunction fpCallback, IntPtr pData, uint uiPercent);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelMuteAudioPlayback(DelAudioDeviceManagerResultCallbackFunction fpCallback, IntPtr pData, bool bMute);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelEnableAudioRecordVolumeLevelReporting(DelAudioRecordVolumeLevelCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelPlayAudioTestSound();

        /// <summary>
        /// Callback for list queries, where pStructArray points at uiLength packed DeviceStructDll
        /// entries.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetAudioDevicesCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pStructArray, uint uiLength);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelAudioDeviceManagerResultCallbackFunction(IntPtr pData, ResultEnum eResult);

        /// <summary>
        /// The custom marshaler is named by a string, so renaming or moving DeviceStructMarshaler
        /// breaks this lookup at run time rather than at compile time.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetDeviceCallbackFunction(
            IntPtr pData, 
            ResultEnum eResult, 
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.DeviceStructMarshaler")] Device device);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelAudioDeviceConfigurationChangedCallback(IntPtr pData);

        /// <summary>
        /// uiLevelPercent is relayed to AudioRecordVolumeLevel without any check.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelAudioRecordVolumeLevelCallback(IntPtr pData, uint uiLevelPercent);
    }
}
