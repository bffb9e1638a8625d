/*
 * Custom marshaler that turns one native client record, a single string pointer, into a Client.
 * Only the native-to-managed direction is implemented, and the size and managed-to-native members
 * throw.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
	class ClientStructMarshaler : ICustomMarshaler
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ClientStructDll
		{
			public IntPtr pStrIdentifier;
		}

		static ClientStructMarshaler s_instance;

		/// <summary>
		/// Lazily creates one shared instance; the cookie argument is ignored.
		/// </summary>
		public static ICustomMarshaler GetInstance(string cookie)
		{
			if (s_instance == null)
				return s_instance = new ClientStructMarshaler();
			return s_instance;
		}

		#region ICustomMarshaler Members

		public void CleanUpManagedData(object ManagedObj)
		{
		}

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
			// PtrToStringAuto reads the identifier as UTF-16 on Windows, and the native string
			// itself is left untouched.
			var structDevice = (ClientStructDll)Marshal.PtrToStructure(pNativeData, typeof(ClientStructDll));
			return new Client(
				Marshal.PtrToStringAuto(structDevice.pStrIdentifier)
			);
		}

		#endregion
	}
}
