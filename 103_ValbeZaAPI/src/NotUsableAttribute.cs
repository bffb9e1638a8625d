/*
 * Marks a class without carrying data; Inherited = false keeps subclasses unmarked.
 */
using System;

namespace ValbeZa.API
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class NotUsableAttribute : Attribute
	{
	}
}
