using System;
using System.Text;

namespace ValbeZa.UserFunctions
{
    /// <summary>
    /// Writes values into a message buffer and reads them back, advancing the index: strings as ASCII
    /// ended by a zero byte (null as an empty string), numbers in machine byte order, times as their
    /// binary form.
    /// </summary>
    public static class BufferExtensions
    {
        public static int GetSize(this string value)
        {
            return Encoding.ASCII.GetByteCount(value ?? string.Empty) + 1;
        }

        public static int GetSize(this DateTime value)
        {
            return 8;
        }

        public static void Set(this byte[] buffer, ref int index, string value)
        {
            index += Encoding.ASCII.GetBytes(value ?? string.Empty, 0, (value ?? string.Empty).Length, buffer, index);
            buffer[index++] = 0;
        }

        public static void Set(this byte[] buffer, ref int index, long value)
        {
            Copy(BitConverter.GetBytes(value), buffer, ref index);
        }

        public static void Set(this byte[] buffer, ref int index, double value)
        {
            Copy(BitConverter.GetBytes(value), buffer, ref index);
        }

        public static void Set(this byte[] buffer, ref int index, DateTime value)
        {
            Copy(BitConverter.GetBytes(value.ToBinary()), buffer, ref index);
        }

        public static string GetString(this byte[] buffer, ref int index)
        {
            var end = Array.IndexOf(buffer, (byte)0, index);
            if (end < 0)
                end = buffer.Length;
            var value = Encoding.ASCII.GetString(buffer, index, end - index);
            index = end + 1;
            return value;
        }

        public static long GetLong(this byte[] buffer, ref int index)
        {
            var value = BitConverter.ToInt64(buffer, index);
            index += 8;
            return value;
        }

        public static double GetDouble(this byte[] buffer, ref int index)
        {
            var value = BitConverter.ToDouble(buffer, index);
            index += 8;
            return value;
        }

        public static DateTime GetDateTime(this byte[] buffer, ref int index)
        {
            return DateTime.FromBinary(buffer.GetLong(ref index));
        }

        private static void Copy(byte[] bytes, byte[] buffer, ref int index)
        {
            Array.Copy(bytes, 0, buffer, index, bytes.Length);
            index += bytes.Length;
        }
    }
}
