using System;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// The cursor form of the writer and reader helpers: Write*(value) gives the bytes a value takes,
	/// Write*(buffer, index, value) writes it and returns the index after it, Read*(buffer, index, out
	/// cursor) reads it and gives the index after it. A null string is written as an empty one.
	/// </summary>
	public abstract partial class MessageBase
	{
		protected static int WriteString(string value)
		{
			return GetSize(value ?? string.Empty);
		}

		protected static int WriteString(byte[] buffer, int startIndex, string value)
		{
			Write(buffer, value ?? string.Empty, ref startIndex);
			return startIndex;
		}

		protected static string ReadString(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadString(buffer, ref cursorIndex);
		}

		protected static int WriteDateTime(DateTime value)
		{
			return 8;
		}

		protected static int WriteDateTime(byte[] buffer, int startIndex, DateTime value)
		{
			Write(buffer, value, ref startIndex);
			return startIndex;
		}

		protected static DateTime ReadDateTime(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadDateTime(buffer, ref cursorIndex);
		}

		protected static int WriteUInt8(byte value)
		{
			return 1;
		}

		protected static int WriteUInt8(byte[] buffer, int startIndex, byte value)
		{
			Write(buffer, value, ref startIndex);
			return startIndex;
		}

		protected static byte ReadUInt8(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadByte(buffer, ref cursorIndex);
		}

		protected static int WriteDouble(double value)
		{
			return 8;
		}

		protected static int WriteDouble(byte[] buffer, int startIndex, double value)
		{
			Write(buffer, value, ref startIndex);
			return startIndex;
		}

		protected static double ReadDouble(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadDouble(buffer, ref cursorIndex);
		}

		protected static int WriteInt32(int value)
		{
			return 4;
		}

		protected static int WriteInt32(byte[] buffer, int startIndex, int value)
		{
			Write(buffer, value, ref startIndex);
			return startIndex;
		}

		protected static int ReadInt32(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadInt32(buffer, ref cursorIndex);
		}

		protected static int WriteInt64(long value)
		{
			return 8;
		}

		protected static int WriteInt64(byte[] buffer, int startIndex, long value)
		{
			Write(buffer, value, ref startIndex);
			return startIndex;
		}

		protected static long ReadInt64(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadInt64(buffer, ref cursorIndex);
		}

		protected static int WriteBoolean(bool value)
		{
			return 1;
		}

		protected static int WriteBoolean(byte[] buffer, int startIndex, bool value)
		{
			Write(buffer, value, ref startIndex);
			return startIndex;
		}

		protected static bool ReadBoolean(byte[] buffer, int startIndex, out int cursorIndex)
		{
			cursorIndex = startIndex;
			return ReadBoolean(buffer, ref cursorIndex);
		}
	}
}
