/*
 * Converts a native array of packed device records into Device objects, reading each record
 * through the shared marshaler; a length of 0 returns an empty array.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
	internal static class DeviceStructArrayMarshalHelper
	{
		public static Device[] marshal(IntPtr ptrArray, uint uiLength)
		{
			var aryDevices = new Device[uiLength];
			for (uint uiIndex = 0; uiIndex < uiLength; ++uiIndex) {
				aryDevices[uiIndex] = (Device)DeviceStructMarshaler.GetInstance(null).MarshalNativeToManaged(ptrArray);
				// Each record is two pointers, so a 64-bit process steps 16 bytes and entry 2
				// starts at offset 32.
				ptrArray += Marshal.SizeOf(typeof(DeviceStructMarshaler.DeviceStructDll));
			}
            
			return aryDevices;
		}
	}
}
