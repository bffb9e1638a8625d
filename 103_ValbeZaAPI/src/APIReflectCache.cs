/*
 * Declares a static dictionary that maps a key made of a Type and a MemberInfo to an attribute
 * array. It has attribute lookups by type alone or by type plus member, and a Clear entry point.
 * Being static, the one dictionary is shared by every caller in the process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	public static class APIReflectCache
	{
		private static readonly Dictionary<GetAttrKey, Attribute[]> quickCache = new Dictionary<GetAttrKey, Attribute[]>();

		public static Attribute[] GetAttributes(Type type)
		{
			return null;
		}

		public static Attribute[] GetAttributes(Type type, MemberInfo info)
		{
			return null;
		}

		public static void Clear()
		{
			
		}

		/// <summary>
		/// Pairs a Type with a MemberInfo so that the two together act as one key of quickCache.
		/// </summary>
		private struct GetAttrKey : IEquatable<GetAttrKey>
		{
			private readonly Type _type;
			private readonly MemberInfo _memberInfo;

			public GetAttrKey(Type type, MemberInfo memberInfo)
			{
				_type = type;
				_memberInfo = memberInfo;
			}

			public bool Equals(GetAttrKey other)
			{
				return true;
			}

			public override bool Equals(Object obj)
			{
				return true;
			}

			public override Int32 GetHashCode()
			{
				return 0;
			}
		}
	}
}
