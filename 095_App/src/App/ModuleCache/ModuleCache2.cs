/*
 * Keeps the manifest module of the assembly that contains this class in a static field, which the
 * static constructor assigns once before any member is used.
 */
using System.Runtime.CompilerServices;
using System.Reflection;
namespace App.ModuleCache
{
internal class ModuleCache2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void ReportTypeToken(int typemdt)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ModuleCache2()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ModuleCache2()
	{
		ModuleCache2.ManifestModule = typeof(ModuleCache2).Assembly.ManifestModule;
	}

	internal static Module ManifestModule;
}
}
