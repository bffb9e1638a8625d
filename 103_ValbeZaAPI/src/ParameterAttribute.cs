/*
 * Marks properties as parameters. InputParameterAttribute derives from ParameterAttribute, so a
 * search for ParameterAttribute also finds input parameters.
 */
using System;

namespace ValbeZa.API
{
	[AttributeUsage(AttributeTargets.Property, Inherited = true)]
	public class ParameterAttribute:Attribute
	{
	}

	/// <summary>
	/// Represents an input parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = true)]
	public class InputParameterAttribute:ParameterAttribute
	{
	}
}
