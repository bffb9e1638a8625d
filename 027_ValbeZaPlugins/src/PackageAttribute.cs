/*
 * Declares an assembly-level attribute that carries a package name and license data as text.
 */
using System;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	/// <summary>
	/// With AllowMultiple = false, a second use on the same assembly is a compile error; the
	/// Serializable mark lets instances be serialized along with other data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	[Serializable]
	public class PackageAttribute : Attribute
	{
		private string _Name;

		private string _LicenseData;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string LicenseData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PackageAttribute()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PackageAttribute(string packageName, string licenseData)
		{
		}
	}
}
