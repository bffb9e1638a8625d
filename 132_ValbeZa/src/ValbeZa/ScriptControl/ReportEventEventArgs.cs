/*
 * Carries the kind, numeric code and text of one type library importer event as public fields, the
 * same three values that ITypeLibImporterNotifySink.ReportEvent receives.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace ValbeZa.ScriptControl
{
    public class ReportEventEventArgs : EventArgs
    {
        public ImporterEventKind EventKind;
        public int EventCode;
        public String EventMsg;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportEventEventArgs(ImporterEventKind eventKind, int eventCode, String eventMsg)
        {
            EventKind = eventKind;
            EventCode = eventCode;
            EventMsg = eventMsg;
        }
    }
}
