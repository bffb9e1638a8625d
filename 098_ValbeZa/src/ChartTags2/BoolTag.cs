/*
 * Defines a Tag kind that holds a read-only IsEnabled flag and a TagType shared by all instances.
 */
using DRASALIA.Tags;
using System;
using System.Runtime.CompilerServices;

namespace ChartTags2
{
	internal class BoolTag : Tag
	{
		public BoolTag(bool isEnabled)
		{
		}

		public override object Clone()
		{
			return null;
		}

		static BoolTag()
		{
			// Runs once, before the type is first used, and resolves the Type from a metadata
			// handle.
			BoolTag.TagType = Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetTypeHandle(33554614));
		}

		public static readonly Type TagType;

		public readonly bool IsEnabled;
	}
}
