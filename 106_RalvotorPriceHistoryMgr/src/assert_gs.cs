/*
 * Thin wrappers over Debug.Assert. The checks fire only when this code is compiled with DEBUG;
 * otherwise nothing is checked.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal class assert_gs {
public static void isTrue([MarshalAs(UnmanagedType.U1)] bool condition) {
// Uses an empty message when the caller supplies none.
Debug.Assert(condition,"");
}
public static void isTrue([MarshalAs(UnmanagedType.U1)] bool condition,
string msg) {
Debug.Assert(condition,msg);
}
public static void fail(string msg) {
Debug.Assert(false,msg);
}
}
}
