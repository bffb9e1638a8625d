using System;
using HxmjKXG3MIkMqFNJ0sn;

namespace Bootstrap
{
	internal class ModuleBootstrap
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void PrepareType(int typeMetadataToken)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ModuleBootstrap()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ModuleBootstrap()
		{
			// These three calls run before HostModule is assigned, and any type touching
			// HostModule triggers them first.
			CoreInitializer.jMxG0oQvsj();
			CoreInitializer.HHrG7sEM1k();
			global::Heu3pWiGADuTu385McR.StartupHelper.owjMUEOZoj();
			// The type handle is resolved through MetadataResolver, so its module handle must
			// already be initialized; HostModule stays null until this static constructor
			// finishes.
			ModuleBootstrap.HostModule = global::System.Type.GetTypeFromHandle(global::MetadataHandles.MetadataResolver.GetTypeHandle(33554463)).Assembly.ManifestModule;
		}

		internal static global::System.Reflection.Module HostModule;
	}
}
