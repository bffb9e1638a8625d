using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReferenceModels
{
	internal partial class NodeContainer
	{
		private partial class SelfNode : NodeBase
		{
			/// <summary>
			/// Returns the instance itself, so callers get this node rather than a copy or wrapper.
			/// </summary>
			internal override NodeBase GetSelf()
			{
				return this;
			}
		}

		/// <summary>
		/// Every member here is a stub: Count always returns 0, Add keeps nothing, and both finders
		/// always return null.
		/// </summary>
		internal class NodeCollection
		{
			private List<NodeBase> nodes;

			public int Count()
			{
				return 0;
			}

			public void Reset()
			{
			}

			public void Add(NodeBase node)
			{
			}

			public NodeBase FindNode()
			{
				return null;
			}

			public NodeBase FindLast()
			{
				return null;
			}
		}

		[Serializable]
		private sealed class DefaultComparer<T>
		{
			public static readonly DefaultComparer<T> Default = new DefaultComparer<T>();

			public static Comparison<ComparedItem> SortComparison;

			/// <summary>
			/// Always returns 0, so every pair of items compares as equal.
			/// </summary>
			internal int Compare(ComparedItem x, ComparedItem y)
			{
				return 0;
			}
		}

		/// <summary>
		/// All fields share offset 0, so writing one field changes how every other field reads. The
		/// struct is 8 bytes wide, set by the long fields.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct PrimitiveUnion
		{
			[FieldOffset(0)]
			public byte ByteValue;

			[FieldOffset(0)]
			public sbyte SByteValue;

			[FieldOffset(0)]
			public ushort UShortValue;

			[FieldOffset(0)]
			public short ShortValue;

			[FieldOffset(0)]
			public uint UIntValue;

			[FieldOffset(0)]
			public int IntValue;

			[FieldOffset(0)]
			public ulong ULongValue;

			[FieldOffset(0)]
			public long LongValue;
		}

		/// <summary>
		/// Same overlay as PrimitiveUnion but without the 64-bit fields, so it spans only 4 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct CompactUnion
		{
			[FieldOffset(0)]
			public byte CompactByte;

			[FieldOffset(0)]
			public sbyte CompactSByte;

			[FieldOffset(0)]
			public ushort CompactUShort;

			[FieldOffset(0)]
			public short CompactShort;

			[FieldOffset(0)]
			public uint CompactUInt;

			[FieldOffset(0)]
			public int CompactInt;
		}
	}
}
