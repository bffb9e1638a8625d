/*
 * Caches this assembly's module in static fields and resolves integer metadata tokens to runtime
 * type and field handles through it. It also defines a plugin feature that reports itself
 * available, with a null name.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

using ValbeZa.Plugins.Features;

namespace Bootstrap
{
	#region Global Helpers

	internal class ModuleBootstrap
	{
	  internal static Module AssemblyModule;

	  [MethodImpl(MethodImplOptions.NoInlining)]
	  internal static void ReportTypeToken(int typemdt)
	  {
	  }

	  [MethodImpl(MethodImplOptions.NoInlining)]
	  static ModuleBootstrap()
	  {
		// The static constructor runs once, before AssemblyModule is first read, so the field is
		// never seen unset.
		AssemblyModule = typeof (ModuleBootstrap).GetTypeInfo().Assembly.ManifestModule;
	  }
	}

	#endregion Global Helpers
}

namespace MetadataResolution
{
  #region Global Helpers

  internal class TokenResolver
  {
    /// <summary>
    /// Index 0 is safe because every assembly has at least one module.
    /// </summary>
    internal static ModuleHandle CurrentModuleHandle = typeof (TokenResolver).GetTypeInfo().Assembly.GetModules()[0].ModuleHandle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle GetTypeHandle(int token)
    {
      // The token must name a type in this module, or the call throws.
      return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeFieldHandle GetFieldHandle(int token)
    {
      return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }
  }

  #endregion Global Helpers
}

namespace PluginFeatures
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		#region public properties

		/// <summary>
		/// Callers reading Name get null and must handle it.
		/// </summary>
		public override string Name  { get { return null; } }

		public override bool IsAvailable { get	{ return true; } }

		#endregion public properties
	}
}
