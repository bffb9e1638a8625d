#region Using Declarations

using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Reads raw SMBIOS tables through WMI and turns memory-device records into readable text per
    /// DIMM.
    /// </summary>
    public class SMBIOSdataWrapper
    {
        #region Fields

        /// <summary>
        /// Keyed by slot index; slots reported as empty may be left out.
        /// </summary>
        public readonly Dictionary<int, string> MemoryDimms;
        private readonly List<RAWsmb> _data;
        private byte[] _smbiosBuff;
        private readonly string[] _memDevFactors;
        private readonly ICore core;
        /// <summary>
        /// Current read offset into the SMBIOS buffer while structures are walked in sequence.
        /// </summary>
        private int _pos;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMBIOSdataWrapper(ICore core)
        {
        }

        #endregion

        #region Methods

        #region ConvertToReadable

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertToReadable(String loc = "localhost")
        {
        }

        #endregion

        #region SmbBuildMDB

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SmbBuildMDB()
        {
        }

        #endregion

        #region BuildMemoryDevModel

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildMemoryDevModel(RAWsmb memDev)
        {
        }

        #endregion

        #region FindString

        /// <summary>
        /// SMBIOS string references are 1-based, and an index of zero means no string, so that case
        /// must not be read as the first entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String FindString(int indx)
        {
            return null;
        }

        #endregion

        #endregion

        #region Nested Types

        /// <summary>
        /// One raw SMBIOS structure: a fixed header of type, length and handle, then formatted data
        /// and a trailing string set.
        /// </summary>
        private class RAWsmb
        {
            public byte Type;
            public byte Length;
            public short Handle;
            public byte[] Data;
            public byte[] StringData;
            public string[] Strings;
        }

        #endregion
    }
}
