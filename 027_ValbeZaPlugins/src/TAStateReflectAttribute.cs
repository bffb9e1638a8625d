/*
 * Declares two memberless marker attributes, one for classes and one for properties, each
 * inherited and allowed once per target.
 */
using System;

namespace ValbeZa.Plugins
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
	public sealed class TAStateReflectAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
	public class RefreshDisplayAttribute : Attribute { }
}
