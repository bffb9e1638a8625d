/*
 * Wraps a native library's audio-device functions as managed tasks. Delegates for listing and
 * selecting playback and recording devices are bound from the DLL, and each async call hands the
 * native side a one-shot callback that completes a TaskCompletionSource. Native device arrays
 * become Device objects through DeviceStructArrayMarshalHelper. A separate long-lived callback
 * turns native configuration-change notices into the AudioDeviceConfigurationChanged event. The
 * host calls loadDelegates, then setupCallbacks, and finally unloadDelegates, and each Sync method
 * blocks on its Async counterpart.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
	public class AudioDeviceManagerImpl : IApplicationComponent, IAudioDeviceManager
	{
		#region Delegates
		/// <summary>
		/// All delegate types use Cdecl so they match the native exports and the function pointers
		/// the native side calls back through.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelAudioDeviceConfigurationChangedCallback(IntPtr pData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelGetAudioDevices(DelGetAudioDevicesCallbackFunction fpCallback, IntPtr pData);

		/// <summary>
		/// Receives the native result, a pointer to uiLength packed DeviceStructDll entries and
		/// that count; pData is the value the caller passed in, here a GCHandle pointer.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelGetAudioDevicesCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pStructArray, UInt32 uiLength);

		/// <summary>
		/// The device is passed by identifier as a UTF-16 string, and the outcome arrives through
		/// the callback rather than a return value.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetAudioDevice(DelSetAudioDevicesCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strDevice);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetAudioDeviceConfigurationChangedCallback(DelAudioDeviceConfigurationChangedCallback fpCallback, IntPtr pData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetAudioDevicesCallbackFunction(IntPtr pData, ResultEnum eResult);
		#endregion Delegates

		#region Eventhandler
		/// <summary>
		/// Raised from the native configuration-changed callback, so handlers run on whichever
		/// thread the native library calls back on.
		/// </summary>
		public event EventHandler AudioDeviceConfigurationChanged;
		#endregion Eventhandler

		#region Delegates
		private DelGetAudioDevices m_delGetAudioPlaybackDevices;
		private DelGetAudioDevices m_delGetAudioRecordingDevices;
		private DelSetAudioDevice m_delSetAudioPlaybackDevice;
		private DelSetAudioDevice m_delSetAudioRecordingDevice;
		private DelSetAudioDeviceConfigurationChangedCallback m_delSetAudioDeviceConfigurationChangedCallback;
		/// <summary>
		/// Kept in a field for as long as it is registered, so the garbage collector cannot reclaim
		/// a delegate whose function pointer the native code still holds.
		/// </summary>
		private DelAudioDeviceConfigurationChangedCallback m_delAudioDeviceConfigurationChangedCallback;
		#endregion Delegates

		#region IApplicationComponent implementation
		/// <summary>
		/// Binds the five exports by name, and a single missing export makes the whole component
		/// report failure, which NativeApp.init turns into FunctionNotFoundInDll.
		/// </summary>
		public bool loadDelegates(DllLoader dllLoader)
		{
			this.m_delGetAudioPlaybackDevices = (DelGetAudioDevices)dllLoader.loadDelegate(typeof(DelGetAudioDevices), "getAudioPlaybackDevices");
			this.m_delGetAudioRecordingDevices = (DelGetAudioDevices)dllLoader.loadDelegate(typeof(DelGetAudioDevices), "getAudioRecordingDevices");
			this.m_delSetAudioPlaybackDevice = (DelSetAudioDevice)dllLoader.loadDelegate(typeof(DelSetAudioDevice), "setAudioPlaybackDevices");
			this.m_delSetAudioRecordingDevice = (DelSetAudioDevice)dllLoader.loadDelegate(typeof(DelSetAudioDevice), "setAudioRecordingDevices");
			this.m_delSetAudioDeviceConfigurationChangedCallback = (DelSetAudioDeviceConfigurationChangedCallback)dllLoader.loadDelegate(typeof(DelSetAudioDeviceConfigurationChangedCallback), "setAudioDeviceConfigurationChangedCallback");

			if ((this.m_delGetAudioPlaybackDevices != null) &&
				(this.m_delGetAudioRecordingDevices != null) &&
				(this.m_delSetAudioPlaybackDevice != null) &&
				(this.m_delSetAudioRecordingDevice != null) &&
				(this.m_delSetAudioDeviceConfigurationChangedCallback != null)
			) {
				return true;
			}
			else {
				System.Diagnostics.Debugger.Break();

				return false;
			}
		}

		/// <summary>
		/// Must run after loadDelegates, because it calls the bound registration function;
		/// NativeApp calls it only after native init has succeeded. pData goes unused because the
		/// handler closes over this instance.
		/// </summary>
		public bool setupCallbacks()
		{
			this.m_delAudioDeviceConfigurationChangedCallback = delegate (IntPtr pData) {
				this.AudioDeviceConfigurationChanged?.Invoke(this, new EventArgs());
			};
			this.m_delSetAudioDeviceConfigurationChangedCallback(this.m_delAudioDeviceConfigurationChangedCallback, IntPtr.Zero);

			return true;
		}

		public void unloadDelegates()
		{
			// Registering a null callback first stops the native side from calling the delegate
			// before the field that keeps it alive is cleared. The null-conditional turns this
			// into a no-op when the export was never bound.
			this.m_delSetAudioDeviceConfigurationChangedCallback?.Invoke(null, IntPtr.Zero);
			this.m_delAudioDeviceConfigurationChangedCallback = null;

			this.m_delGetAudioPlaybackDevices = null;
			this.m_delGetAudioRecordingDevices = null;
			this.m_delSetAudioPlaybackDevice = null;
			this.m_delSetAudioRecordingDevice = null;
			this.m_delSetAudioDeviceConfigurationChangedCallback = null;
		}
		#endregion IApplicationComponent implementation

		#region IAudioDeviceManager implementation
		/// <summary>
		/// Returns a task that the native callback completes; there is no cancellation or timeout,
		/// so the task stays pending until the native side replies.
		/// </summary>
		public Task<QueryDevicesResult> getAudioPlaybackDevicesAsync()
		{
			var resultSource = new TaskCompletionSource<QueryDevicesResult>();
			DelGetAudioDevicesCallbackFunction fpGetAudioPlaybackDevicesCallback = delegate (IntPtr pData, ResultEnum eResult, IntPtr ptrArray, UInt32 uiLength) {
				var result = new QueryDevicesResult();
				result.eResult = eResult;
				// Marshalled inside the callback, while the native array pointer is still valid; a
				// length of 0 yields an empty array.
				result.aryDevices = DeviceStructArrayMarshalHelper.marshal(ptrArray, uiLength);

				resultSource.SetResult(result);
				// Freed only after SetResult, so the delegate stays rooted while it runs.
				GCHandle.FromIntPtr(pData).Free();
			};

			// A normal GCHandle roots the callback delegate until the native side answers. Its
			// pointer travels as pData and comes back to the callback, which frees it.
			IntPtr ptrHandleForFp = GCHandle.ToIntPtr(
				GCHandle.Alloc(
					fpGetAudioPlaybackDevicesCallback
				)
			);
			this.m_delGetAudioPlaybackDevices(fpGetAudioPlaybackDevicesCallback, ptrHandleForFp);

			return resultSource.Task;
		}

		/// <summary>
		/// Blocks the caller until the native callback has fired; if the callback ran synchronously
		/// inside the native call, Wait returns at once.
		/// </summary>
		public QueryDevicesResult getAudioPlaybackDevicesSync()
		{
			var task = this.getAudioPlaybackDevicesAsync();
			task.Wait();
			return task.Result;
		}

		/// <summary>
		/// Same handle and callback pattern as the playback query, using the recording-device
		/// export.
		/// </summary>
		public Task<QueryDevicesResult> getAudioRecordingDevicesAsync()
		{
			var resultSource = new TaskCompletionSource<QueryDevicesResult>();
			DelGetAudioDevicesCallbackFunction fpGetAudioRecordingDevicesCallback = delegate (IntPtr pData, ResultEnum eResult, IntPtr ptrArray, UInt32 uiLength) {
				var result = new QueryDevicesResult();
				result.eResult = eResult;
				result.aryDevices = DeviceStructArrayMarshalHelper.marshal(ptrArray, uiLength);

				resultSource.SetResult(result);
				GCHandle.FromIntPtr(pData).Free();
			};

			IntPtr ptrHandleForFp = GCHandle.ToIntPtr(
				GCHandle.Alloc(
					fpGetAudioRecordingDevicesCallback
				)
			);
			this.m_delGetAudioRecordingDevices(fpGetAudioRecordingDevicesCallback, ptrHandleForFp);

			return resultSource.Task;
		}

		public QueryDevicesResult getAudioRecordingDevicesSync()
		{
			var task = this.getAudioRecordingDevicesAsync();
			task.Wait();
			return task.Result;
		}

		/// <summary>
		/// A null audioDevice throws NullReferenceException before any native call, since
		/// Identifier is read directly; the task yields only the native ResultEnum.
		/// </summary>
		public Task<ResultEnum> setAudioPlaybackDeviceAsync(Device audioDevice)
		{
			var resultSource = new TaskCompletionSource<ResultEnum>();
			DelSetAudioDevicesCallbackFunction fpSetAudioPlaybackDeviceCallback = delegate (IntPtr pData, ResultEnum eResult) {
				resultSource.SetResult(eResult);
				GCHandle.FromIntPtr(pData).Free();
			};

			// Same handle round trip as the queries: the GCHandle keeps this callback alive until
			// the callback frees its own handle.
			IntPtr ptrHandleForFp = GCHandle.ToIntPtr(
				GCHandle.Alloc(
					fpSetAudioPlaybackDeviceCallback
				)
			);
			this.m_delSetAudioPlaybackDevice(fpSetAudioPlaybackDeviceCallback, ptrHandleForFp, audioDevice.Identifier);

			return resultSource.Task;
		}

		public ResultEnum setAudioPlaybackDeviceSync(Device audioDevice)
		{
			var task = this.setAudioPlaybackDeviceAsync(audioDevice);
			task.Wait();
			return task.Result;
		}

		/// <summary>
		/// Mirrors setAudioPlaybackDeviceAsync for the recording device.
		/// </summary>
		public Task<ResultEnum> setAudioRecordingDeviceAsync(Device audioDevice)
		{
			var resultSource = new TaskCompletionSource<ResultEnum>();
			DelSetAudioDevicesCallbackFunction fpSetAudioRecordingDeviceCallback = delegate (IntPtr pData, ResultEnum eResult) {
				resultSource.SetResult(eResult);
				GCHandle.FromIntPtr(pData).Free();
			};

			IntPtr ptrHandleForFp = GCHandle.ToIntPtr(
				GCHandle.Alloc(
					fpSetAudioRecordingDeviceCallback
				)
			);
			this.m_delSetAudioRecordingDevice(fpSetAudioRecordingDeviceCallback, ptrHandleForFp, audioDevice.Identifier);
			
			return resultSource.Task;
		}

		/// <summary>
		/// Blocking wrapper; like the other Sync methods it waits with no timeout.
		/// </summary>
		public ResultEnum setAudioRecordingDeviceSync(Device audioDevice)
		{
			var task = this.setAudioRecordingDeviceAsync(audioDevice);
			task.Wait();
			return task.Result;
		}
		#endregion IAudioDeviceManager implementation
	}
}
