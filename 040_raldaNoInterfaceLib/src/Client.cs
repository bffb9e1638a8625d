/*
 * Models a client as user, client and domain strings, and decodes arrays of packed native client
 * structs into Client objects. The array helper walks the native block one struct at a time and
 * hands each address to the shared ClientStructMarshaler. That marshaler reads three UTF-16 string
 * fields. Only the native-to-managed direction works.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
    public class Client
    {
        public string UserID
        {
            get
            {
                return m_strUserID;
            }
        }

        public string ClientID
        {
            get
            {
                return m_strClientID;
            }
        }

        public string Domain
        {
            get
            {
                return m_strDomain;
            }
        }

        public Client(string strUserID, string strClientID, string strDomain)
        {
            m_strUserID = strUserID;
            m_strClientID = strClientID;
            m_strDomain = strDomain;
        }

        /// <summary>
        /// Formats as user/client@domain, so user a, client b and domain c give a/b@c; a null field
        /// contributes an empty string.
        /// </summary>
        public override string ToString()
        {
            return m_strUserID + "/" + m_strClientID + "@" + m_strDomain;
        }

        private string m_strUserID;
        private string m_strClientID;
        private string m_strDomain;
    }

    internal static class ClientStructArrayMarshalHelper
    {
        public static Client[] marshal(IntPtr ptrArray, uint uiLength)
        {
            // A uiLength of zero yields an empty array without touching ptrArray.
            Client[] aryData = new Client[uiLength];

            for (uint i = 0; i < uiLength; ++i)
            {
                aryData[i] = (Client)ClientStructMarshaler.GetInstance(null).MarshalNativeToManaged(ptrArray);
                // Advances by the size of three string pointers, so with 8-byte pointers the
                // element at index 2 starts at base plus 48.
                ptrArray += Marshal.SizeOf(typeof(ClientStructMarshaler.ClientStructDll));
            }
            return aryData;
        }
    }

    internal class ClientStructMarshaler : ICustomMarshaler
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public struct ClientStructDll
        {
            public string strUserID;
            public string strClientID;
            public string strDomain;
        }

        private static ClientStructMarshaler s_instance;

        /// <summary>
        /// Returns a lazily created shared instance and ignores the cookie.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (s_instance == null)
            {
                return s_instance = new ClientStructMarshaler();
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
            // Each string field is copied from a UTF-16 pointer into a managed string, and a null
            // pointer becomes null.
            ClientStructDll clientStructDll = (ClientStructDll)Marshal.PtrToStructure(pNativeData, typeof(ClientStructDll));

            return new Client(clientStructDll.strUserID, clientStructDll.strClientID, clientStructDll.strDomain);
        }
    }
}
