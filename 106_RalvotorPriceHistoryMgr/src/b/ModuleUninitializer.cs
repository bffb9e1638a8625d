/*
 * Singleton stack of cleanup handlers that runs when the app domain unloads or the process exits.
 * The static constructor creates the lock, then the single instance. That instance subscribes one
 * handler to both events. AddHandler pushes handlers under the lock, and the unload handler calls
 * each one under the same lock. Stack enumeration goes from the last pushed to the first, so
 * handlers run in reverse order of registration.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b {
internal class ModuleUninitializer : Stack {
private static object @lock;
internal static ModuleUninitializer _ModuleUninitializer;
[SecuritySafeCritical()]
internal void AddHandler(EventHandler handler) {
bool flag=false;
RuntimeHelpers.PrepareConstrainedRegions();
try {
RuntimeHelpers.PrepareConstrainedRegions();
Monitor.Enter(@lock, ref flag);
// Prepares the handler ahead of time so it can run within the constrained region at unload.
RuntimeHelpers.PrepareDelegate(handler);
Push((object) handler);
}
finally {
// The flag is set only if Monitor.Enter took the lock, so Exit never runs on a lock that was not
// acquired.
if (flag)
Monitor.Exit(@lock);
}
}
[SecurityCritical()]
static ModuleUninitializer() {
@lock=new object();
_ModuleUninitializer=new ModuleUninitializer();
}
[SecuritySafeCritical()]
private ModuleUninitializer() {
EventHandler handler=new EventHandler(SingletonDomainUnload);
AppDomain.CurrentDomain.DomainUnload += handler;
// The same handler covers both unload and process exit.
AppDomain.CurrentDomain.ProcessExit += handler;
}
[SecurityCritical()]
[PrePrepareMethod()]
private void SingletonDomainUnload(object source, EventArgs arguments) {
bool flag=false;
RuntimeHelpers.PrepareConstrainedRegions();
try {
RuntimeHelpers.PrepareConstrainedRegions();
Monitor.Enter(@lock, ref flag);
// Handlers are enumerated but not popped, so they remain on the stack after running.
IEnumerator enumerator=base.GetEnumerator();
try {
while (enumerator.MoveNext()) {
EventHandler handler=(EventHandler) enumerator.Current;
handler.Invoke(source, arguments);
}

}
finally {
IDisposable disposable=enumerator as IDisposable;
if (disposable!=null)
disposable.Dispose();
}

}
finally {
if (flag)
Monitor.Exit(@lock);
}
}
}
}
