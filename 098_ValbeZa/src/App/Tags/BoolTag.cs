/*
 * A tag carrying one bool, fixed at construction in the readonly Value field.
 */
using System;
using DRASALIA.Tags;

namespace App.Tags;

internal class BoolTag : Tag
{
	public static readonly Type BoolValueType;

	public readonly bool Value;

	public BoolTag(bool value)
	{
		Value = value;
	}

	public override object Clone()
	{
		return null;
	}
}
