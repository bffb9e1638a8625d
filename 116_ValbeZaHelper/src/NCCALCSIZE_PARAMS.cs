/*
 * A struct for marshalling that holds three RECT values inline, followed by a WINDOWPOS.
 */
using System.Runtime.InteropServices;
using static ValbeZa.Helper.Unmanaged;

namespace ValbeZa.Helper
{
    public struct NCCALCSIZE_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public RECT[] rgrc;
        public WINDOWPOS lppos;
    }
}
