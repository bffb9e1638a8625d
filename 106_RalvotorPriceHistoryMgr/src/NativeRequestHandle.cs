/*
 * Holds one raw native request pointer and hands it out through op_MemberSelection or GetPointer.
 * Disposal calls clear on both paths.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe partial class NativeRequestHandle : IDisposable {
private pricehistorymgr.IPriceHistoryCommunicatorRequest* mPtr;
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
// Both branches call clear, so the pointer is released whether Dispose passes true or the call
// comes with disposing set to false.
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
public NativeRequestHandle(
pricehistorymgr.IPriceHistoryCommunicatorRequest* ptr) {
// Stores the pointer as given, with no null check; a null pointer stays null and GetPointer
// returns it.
mPtr=ptr;
}
[SpecialName]
public pricehistorymgr.IPriceHistoryCommunicatorRequest* op_MemberSelection() {
return mPtr;
}
public pricehistorymgr.IPriceHistoryCommunicatorRequest* GetPointer() {
return mPtr;
}
}
}
