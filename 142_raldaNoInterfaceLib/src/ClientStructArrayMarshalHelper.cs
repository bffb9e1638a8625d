/*
 * Converts a native array of packed client records into Client objects by reading each record
 * through the shared marshaler and stepping the pointer by the record size.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
	internal static class ClientStructArrayMarshalHelper
	{
		public static Client[] marshal(IntPtr ptrArray, uint uiLength)
		{
			var aryClients = new Client[uiLength];
			for (uint uiIndex = 0; uiIndex < uiLength; ++uiIndex) {
				aryClients[uiIndex] = (Client)ClientStructMarshaler.GetInstance(null).MarshalNativeToManaged(ptrArray);
				ptrArray += Marshal.SizeOf(typeof(ClientStructMarshaler.ClientStructDll));
			}

			return aryClients;
		}
	}
}
