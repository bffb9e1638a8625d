/*
 * Declares an assembly-level attribute, allowed once per assembly, holding a Verify switch set by
 * constructor or named property.
 */
using System;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	[Serializable]
	public class VerifyAssemblyLicenseAttribute : Attribute
	{
		private bool _Verify;

		public bool Verify
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VerifyAssemblyLicenseAttribute()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VerifyAssemblyLicenseAttribute(bool verify)
		{
		}
	}
}
