/*
 * Describes an audio device by identifier and display name, and turns native device structs,
 * single or in packed arrays, into Device objects. DeviceStructArrayMarshalHelper steps through an
 * array and hands each element to the shared DeviceStructMarshaler. AudioDeviceManagerImpl also
 * names that marshaler for its single-device callback. The struct holds raw string pointers, which
 * are read into managed strings.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
    public class Device
    {
        public string Identifier
        {
            get
            {
                return m_strIdentifier;
            }
        }
        public string Name
        {
            get
            {
                return m_strName;
            }
        }

        /// <summary>
        /// The constructor is internal, so Device instances come only from the marshalers;
        /// AudioDeviceManagerImpl takes one back to select a device by its Identifier.
        /// </summary>
        internal Device(string strIdentifier, string strName)
        {
            m_strIdentifier = strIdentifier;
            m_strName = strName;
        }

        private string m_strIdentifier;
        private string m_strName;
    }

    internal static class DeviceStructArrayMarshalHelper
    {
        public static Device[] marshal(IntPtr ptrArray, uint uiLength)
        {
            Device[] aryData = new Device[uiLength];

            for (uint i = 0; i < uiLength; ++i)
            {
                aryData[i] = (Device)DeviceStructMarshaler.GetInstance(null).MarshalNativeToManaged(ptrArray);
                // Steps two pointers per element, so with 8-byte pointers the second device starts
                // 16 bytes in.
                ptrArray += Marshal.SizeOf(typeof(DeviceStructMarshaler.DeviceStructDll));
            }
            return aryData;
        }
    }

    internal class DeviceStructMarshaler : ICustomMarshaler
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DeviceStructDll
        {
            public IntPtr pStrIdentifier;
            public IntPtr pStrName;
        }

        private static DeviceStructMarshaler s_instance;

        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (s_instance == null)
            {
                return s_instance = new DeviceStructMarshaler();
            }
            else
            {
                return s_instance;
            }
        }

        public void CleanUpManagedData(Object ManagedObj)
        {
        }

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            throw new NotSupportedException();
        }

        public IntPtr MarshalManagedToNative(Object ManagedObj)
        {
            throw new NotSupportedException();
        }

        public Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            DeviceStructDll deviceStructDll = (DeviceStructDll)Marshal.PtrToStructure(pNativeData, typeof(DeviceStructDll));

            // PtrToStringAuto reads UTF-16 on Windows and the platform default encoding elsewhere;
            // a null pointer yields null.
            return new Device(Marshal.PtrToStringAuto(deviceStructDll.pStrIdentifier), Marshal.PtrToStringAuto(deviceStructDll.pStrName));
        }
    }

}
