/*
 * Custom marshaler that reads one native device record, an identifier pointer and a name pointer,
 * into a Device. Only the native-to-managed direction works, and the other conversion members
 * throw NotImplementedException.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
	class DeviceStructMarshaler : ICustomMarshaler
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct DeviceStructDll
		{
			public IntPtr pStrIdentifier;
			public IntPtr pStrName;
		}

		static DeviceStructMarshaler s_instance;

		/// <summary>
		/// Lazily creates one shared instance and ignores the cookie.
		/// </summary>
		public static ICustomMarshaler GetInstance(string cookie)
		{
			if (s_instance == null)
				return s_instance = new DeviceStructMarshaler();
			return s_instance;
		}

		#region ICustomMarshaler Members

		public void CleanUpManagedData(object ManagedObj)
		{
		}

		/// <summary>
		/// Frees with FreeHGlobal, so it suits only memory that AllocHGlobal allocated.
		/// </summary>
		public void CleanUpNativeData(IntPtr pNativeData)
		{
			Marshal.FreeHGlobal(pNativeData);
		}

		public int GetNativeDataSize()
		{
			throw new NotImplementedException();
		}

		public IntPtr MarshalManagedToNative(object ManagedObj)
		{
			throw new NotImplementedException();
		}

		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			// Both strings are read as UTF-16 on Windows, and a null pointer gives a null string.
			var structDevice = (DeviceStructDll)Marshal.PtrToStructure(pNativeData, typeof(DeviceStructDll));
			return new Device(
				Marshal.PtrToStringAuto(structDevice.pStrIdentifier),
				Marshal.PtrToStringAuto(structDevice.pStrName)
			);
		}

		#endregion
	}
}
