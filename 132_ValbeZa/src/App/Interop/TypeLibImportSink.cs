/*
 * Receives the callbacks of a type-library-to-assembly conversion, ignoring every reported event
 * and returning no assembly for any referenced library.
 */
using ValbeZa.ScriptControl;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace App.Interop
{
	internal class TypeLibImportSink : ITypeLibImporterNotifySink
	{
		private readonly TlbImp tlbImp;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypeLibImportSink(TlbImp importer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReportEvent(ImporterEventKind eventKind, int eventCode, string eventMsg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Assembly ResolveRef(object typeLib)
		{
			// Null is returned for every typeLib passed in.
			return null;
		}
	}
}
