using System;
using System.Text;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// Wire layout: a 4-byte Size, then a 1-byte Type, then the body. For example, a 10-byte body
	/// gives a Size of 15.
	/// </summary>
	public abstract partial class MessageBase : IMessage
	{

		#region Properties

       	public abstract byte Type
		{
			get;
		}

        protected abstract int SizeCore
		{
			get;
		}

		public int Size
		{
			get
			{
				// The 5 covers the 4-byte length plus the 1-byte type.
				return this.SizeCore + 5;
			}
		}

		#endregion Properties


		#region Methods

		protected abstract void SerializeCore(byte[] buffer, int startIndex);

		protected abstract void DeserializeCore(byte[] buffer, int startIndex, int size);

		public void Serialize(byte[] buffer, int startIndex)
		{
			// BitConverter writes in machine byte order. Both processes run on the same machine,
			// so the order matches.
			Array.Copy(BitConverter.GetBytes(this.Size), 0, buffer, startIndex, 4);
			// The byte overload of GetBytes does not exist, so this widens Type to a 2-byte short.
			// Only the first byte is copied, which is the type on a little-endian machine.
			Array.Copy(BitConverter.GetBytes(this.Type), 0, buffer, startIndex + 4, 1);
			startIndex += 5;
			this.SerializeCore(buffer, startIndex);
		}

        public void Deserialize(byte[] buffer, int startIndex, int size)
		{
			// DeserializeCore works on a copy that starts at 0. Offsets in it are relative to the
			// body, and a zero-byte scan cannot run past the body.
			byte[] source = new byte[size];
			Array.Copy(buffer, startIndex, source, 0, size);
			this.DeserializeCore(source, 0, size);
		}

		protected static int GetSize(string str)
		{
			// ASCII bytes plus a zero terminator. For example, "abc" takes 4 bytes and an empty
			// string takes 1. Characters outside ASCII are written as '?'; null is written, and
			// sized, as an empty string.
			return Encoding.ASCII.GetBytes(str ?? string.Empty).Length + 1;
		}

		protected static int GetSize(bool value)
		{
			return 1;
		}

		protected static int GetSize(byte value)
		{
			return 1;
		}

		protected static int GetSize(short value)
		{
			return 2;
		}

		protected static int GetSize(int value)
		{
			return 4;
		}

		protected static int GetSize(long value)
		{
			return 8;
		}

		protected static int GetSize(float value)
		{
			return 4;
		}

		protected static int GetSize(double value)
		{
			return 8;
		}

		protected static int GetSize(DateTime value)
		{
			return 8;
		}

		/// <summary>
		/// Assumes the enum has an int underlying type.
		/// </summary>
		protected static int GetSize(Enum value)
		{
			return 4;
		}

		#region Writer Helpers

		private static void WriteBytes(byte[] source, byte[] buffer, ref int startIndex)
		{
			Array.Copy(source, 0, buffer, startIndex, source.Length);
			startIndex += source.Length;
		}

		protected static void Write(byte[] buffer, double value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value), buffer, ref startIndex);
		}

		protected static void Write(byte[] buffer, float value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value), buffer, ref startIndex);
		}

		protected static void Write(byte[] buffer, int value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value), buffer, ref startIndex);
		}

		protected static void Write(byte[] buffer, long value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value), buffer, ref startIndex);
		}

		protected static void Write(byte[] buffer, short value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value), buffer, ref startIndex);
		}

		/// <summary>
		/// A char is written as 2 bytes, but no GetSize overload covers char, so SizeCore must
		/// count it by hand.
		/// </summary>
		protected static void Write(byte[] buffer, char value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value), buffer, ref startIndex);
		}

		/// <summary>
		/// ToBinary keeps the Kind, so local, UTC and unspecified values survive the round trip.
		/// </summary>
		protected static void Write(byte[] buffer, DateTime value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value.ToBinary()), buffer, ref startIndex);
		}

		protected static void Write(byte[] buffer, TimeSpan value, ref int startIndex)
		{
			WriteBytes(BitConverter.GetBytes(value.Ticks), buffer, ref startIndex);
		}

		protected static void Write(byte[] buffer, byte value, ref int startIndex)
		{
			buffer[startIndex] = value;
			startIndex++;
		}

		protected static void Write(byte[] buffer, bool value, ref int startIndex)
		{
			buffer[startIndex] = (byte)(value ? 1 : 0);
			startIndex++;
		}

		/// <summary>
		/// Strings must not contain a zero character, because a zero ends the string when it is
		/// read back.
		/// </summary>
		protected static void Write(byte[] buffer, string value, ref int startIndex)
		{
			WriteBytes(Encoding.ASCII.GetBytes(value), buffer, ref startIndex);
			buffer[startIndex] = 0;
			startIndex++;
		}

		#endregion Writer Helpers


        #region Reader Helpers

		protected static double ReadDouble(byte[] buffer, ref int startIndex)
		{
			double value = BitConverter.ToDouble(buffer, startIndex);
			startIndex += 8;
			return value;
		}

		protected static float ReadSingle(byte[] buffer, ref int startIndex)
		{
			float value = BitConverter.ToSingle(buffer, startIndex);
			startIndex += 4;
			return value;
		}

		protected static int ReadInt32(byte[] buffer, ref int startIndex)
		{
			int value = BitConverter.ToInt32(buffer, startIndex);
			startIndex += 4;
			return value;
		}

		protected static short ReadInt16(byte[] buffer, ref int startIndex)
		{
			short value = BitConverter.ToInt16(buffer, startIndex);
			startIndex += 2;
			return value;
		}

		protected static long ReadInt64(byte[] buffer, ref int startIndex)
		{
			long value = BitConverter.ToInt64(buffer, startIndex);
			startIndex += 8;
			return value;
		}

		protected static char ReadChar(byte[] buffer, ref int startIndex)
		{
			char value = BitConverter.ToChar(buffer, startIndex);
			startIndex += 2;
			return value;
		}

		protected static DateTime ReadDateTime(byte[] buffer, ref int startIndex)
		{
			return DateTime.FromBinary(ReadInt64(buffer, ref startIndex));
		}

		protected static TimeSpan ReadTimeSpan(byte[] buffer, ref int startIndex)
		{
			return new TimeSpan(ReadInt64(buffer, ref startIndex));
		}

		protected static byte ReadByte(byte[] buffer, ref int startIndex)
		{
			byte value = buffer[startIndex];
			startIndex++;
			return value;
		}

		protected static bool ReadBoolean(byte[] buffer, ref int startIndex)
		{
			return ReadByte(buffer, ref startIndex) != 0;
		}

		/// <summary>
		/// Reads up to the next zero, or to the end of the buffer if there is none. startIndex then
		/// points past the terminator.
		/// </summary>
		protected static string ReadString(byte[] buffer, ref int startIndex)
		{
			int end = Array.IndexOf(buffer, (byte)0, startIndex);
			if (end < 0)
			{
				end = buffer.Length;
			}
			string value = Encoding.ASCII.GetString(buffer, startIndex, end - startIndex);
			startIndex = end + 1;
			return value;
		}

        #endregion Reader Helpers

        #endregion Methods
    }
}
