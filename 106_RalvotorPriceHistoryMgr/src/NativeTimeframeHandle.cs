/*
 * Holds one raw IO2GTimeframe pointer and hands it out through op_MemberSelection or GetPointer.
 * Disposal calls clear on both paths.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe partial class NativeTimeframeHandle : IDisposable {
private IO2GTimeframe* mPtr;
public NativeTimeframeHandle(
IO2GTimeframe* ptr) {
mPtr=ptr;
}
[SpecialName]
public IO2GTimeframe* op_MemberSelection() {
return mPtr;
}
public IO2GTimeframe* GetPointer() {
return mPtr;
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
// Both branches call clear, so the pointer is released whatever the disposing flag is.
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
