/*
 * Turns a MembershipRole into text by reflecting on the enum's field and reading its EnumMember
 * attribute.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace TextExtensions
{
	internal static class StringExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToPlainText(this MembershipRoles.MembershipRole value)
		{
			return value.ToMarkup();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToMarkup(this MembershipRoles.MembershipRole value)
		{
			// The result of this chain is cast to FieldInfo below, so it must be a FieldInfo or
			// the cast throws.
			object field =
				value.ToString().HJGCHRZ2GE0m0bFuuQ8().qD7C4K8XI3ObCNehdos();

			EnumMemberAttribute enumMemberAttribute =
				Attribute.GetCustomAttribute(
					(System.Reflection.FieldInfo)field, typeof(EnumMemberAttribute)) as
				EnumMemberAttribute;

			// If the attribute is missing or its Value is null, the field is looked up again to
			// take its Name; either string then goes through YVqCkKRaaRO4zmg4D54.
			return (((enumMemberAttribute != null) ? enumMemberAttribute.Value : null) ??
			        value.ToString().HJGCHRZ2GE0m0bFuuQ8().qD7C4K8XI3ObCNehdos().Name)
				.YVqCkKRaaRO4zmg4D54();
		}
	}
}
