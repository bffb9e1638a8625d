/*
 * Acts as the callback sink that the .NET type library converter calls while importing a COM type
 * library; it ignores every reported event and resolves no referenced library to an assembly.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TypeLibImportSupport
{
	internal class TypeLibImportNotifySink : ITypeLibImporterNotifySink
	{
		private readonly ValbeZa.ScriptControl.TlbImp importer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypeLibImportNotifySink(ValbeZa.ScriptControl.TlbImp tlbImp)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReportEvent(ImporterEventKind eventKind, int eventCode, string eventMessage)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Assembly ResolveRef(object typeLib)
		{
			return null;
		}
	}
}
