/*
 * Owns an ANSI copy of a managed string in COM task memory and hands it to native code as an sbyte
 * pointer. The memory is freed when a new string is set or the object is disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe class auto_str_to_native : IDisposable {
private IntPtr mUnmanaged;
public auto_str_to_native(string managedString) {
setString(managedString);
}
/// <summary>
/// Starts empty, so getString returns null until setString is called.
/// </summary>
public auto_str_to_native() {
mUnmanaged=IntPtr.Zero;
}
public void setString(string managedString) {

// If string was already converted, we need to release memory
if (IntPtr.Zero!=mUnmanaged) 
Marshal.FreeCoTaskMem(mUnmanaged);
// StringToCoTaskMemAnsi returns IntPtr.Zero for a null string, so setString(null) leaves the
// object empty and getString then returns null.
IntPtr ptr=Marshal.StringToCoTaskMemAnsi(managedString);
mUnmanaged=ptr;
}
public sbyte* getString() {
if (IntPtr.Zero==mUnmanaged)
return null;
else
return (sbyte*) mUnmanaged.ToPointer();
}
/// <summary>
/// Resets to IntPtr.Zero after freeing; FreeCoTaskMem ignores IntPtr.Zero, so a second Dispose
/// frees nothing.
/// </summary>
private void clear() {
Marshal.FreeCoTaskMem(mUnmanaged);
mUnmanaged=IntPtr.Zero;
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
clear();
}
else {
clear();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
