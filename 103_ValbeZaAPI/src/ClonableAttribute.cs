/*
 * Defines an attribute that can be applied only to properties, marking them as clonable and
 * exposing an AllowAutoClone flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.API
{
	/// <summary>
	/// Marks a property as clonable.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ClonableAttribute : Attribute
	{
        private bool mAllowAutoClone;

        /// <summary>
        /// NoInlining keeps this constructor a separate method at run time, so it is never merged
        /// into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClonableAttribute() {}

        public bool AllowAutoClone { [MethodImpl(MethodImplOptions.NoInlining)] get { return true; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
