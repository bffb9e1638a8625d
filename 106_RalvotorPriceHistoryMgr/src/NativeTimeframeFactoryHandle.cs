/*
 * Holds one raw native timeframe-factory pointer and returns it through op_MemberSelection.
 * Disposal calls clear whatever the disposing flag is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe partial class NativeTimeframeFactoryHandle : IDisposable {
private pricehistorymgr.ITimeframeFactory* mPtr;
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
public NativeTimeframeFactoryHandle(
pricehistorymgr.ITimeframeFactory* ptr) {
// Stores the pointer as given, with no null check.
mPtr=ptr;
}
[SpecialName]
public pricehistorymgr.ITimeframeFactory* op_MemberSelection() {
return mPtr;
}
}
}
