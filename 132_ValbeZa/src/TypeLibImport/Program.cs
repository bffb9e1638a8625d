/*
 * Adapts a TlbImp instance to the ITypeLibImporterNotifySink interface that type library
 * conversion calls back into. Event reports and requests to resolve a referenced type library are
 * passed straight through, and the assembly TlbImp returns is handed back unchanged.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace TypeLibImport
{
    internal class TypeLibImportSink : ITypeLibImporterNotifySink
    {
        private readonly ValbeZa.ScriptControl.TlbImp _tlbImp;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeLibImportSink(ValbeZa.ScriptControl.TlbImp oTlbImp)
        {
            this._tlbImp = oTlbImp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportEvent(ImporterEventKind eventKind, int eventCode, string eventMsg)
        {
            this._tlbImp.ReportEvent(eventKind, eventCode, eventMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Assembly ResolveRef(object refTypeLibObject)
        {
            return this._tlbImp.ResolveRef(refTypeLibObject);
        }
    }
}
