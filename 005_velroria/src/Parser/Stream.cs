using System;
using System.Globalization;
using System.Text;

namespace velroria.Parser
{
	/// <summary>
	/// A feed message or a chunk of received bytes, read field by field from its current position.
	/// </summary>
	public class Stream
	{
		protected byte[] _buffer;
		protected ushort _size;
		protected ushort _current;
		protected DateTime _timestamp = DateTime.MinValue;

		public Stream(byte[] data, ushort size) : this(data, 0, size)
		{
		}

		/// <summary>
		/// Copies <paramref name="length"/> bytes of <paramref name="data"/> from <paramref name="offset"/>.
		/// </summary>
		public Stream(byte[] data, int offset, int length)
		{
			_buffer = new byte[length];
			Array.Copy(data, offset, _buffer, 0, length);
			_size = (ushort)length;
		}

		public byte[] Buffer { get { return _buffer; } }
		public ushort Size { get { return _size; } }
		public ushort Current { get { return _current; } set { _current = value; } }
		public ushort RemSize { get { return (ushort)(_size - _current); } }
		public DateTime Timestamp { get { return _timestamp; } set { _timestamp = value; } }

		public void Append(Stream stream)
		{
			byte[] buffer = new byte[_size + stream.Size];
			Array.Copy(_buffer, 0, buffer, 0, _size);
			Array.Copy(stream.Buffer, 0, buffer, _size, stream.Size);
			_buffer = buffer;
			_size = (ushort)buffer.Length;
		}

		public bool MoveCurrent(int count)
		{
			if (_current + count > _size)
				return false;
			_current = (ushort)(_current + count);
			return true;
		}

		/// <summary>Position of the first <paramref name="value"/> from Current on, Size if there is none.</summary>
		public ushort Find(byte value)
		{
			for (int i = _current; i < _size; i++)
				if (_buffer[i] == value)
					return (ushort)i;
			return _size;
		}

		/// <summary>Position of the last <paramref name="value"/> in [from, to), <paramref name="to"/> if there is none.</summary>
		public ushort FindLast(byte value, ushort from, ushort to)
		{
			for (int i = to - 1; i >= from; i--)
				if (_buffer[i] == value)
					return (ushort)i;
			return to;
		}

		public bool Extract(out byte value)
		{
			value = 0;
			if (_current >= _size)
				return false;
			value = _buffer[_current++];
			return true;
		}

		public bool Extract(out byte[] value, int count)
		{
			value = null;
			if (_current + count > _size)
				return false;
			value = new byte[count];
			Array.Copy(_buffer, _current, value, 0, count);
			_current = (ushort)(_current + count);
			return true;
		}

		/// <summary>
		/// Reads text up to <paramref name="delimiter"/> (taken off the stream) or at most <paramref name="max"/> bytes.
		/// </summary>
		public bool ExtractFromString(out string value, ushort max, byte delimiter)
		{
			value = null;
			if (_current > _size)
				return false;
			int start = _current;
			while (_current < _size && _current - start < max && _buffer[_current] != delimiter)
				_current++;
			value = Encoding.ASCII.GetString(_buffer, start, _current - start);
			if (_current < _size && _buffer[_current] == delimiter)
				_current++;
			return true;
		}

		/// <summary>Reads <paramref name="digits"/> characters as a number.</summary>
		public bool ExtractFromString(out byte value, int digits)
		{
			value = 0;
			if (_current + digits > _size)
				return false;
			string text = Encoding.ASCII.GetString(_buffer, _current, digits).Trim();
			_current = (ushort)(_current + digits);
			return text.Length == 0 || byte.TryParse(text, out value);
		}

		/// <summary>Reads one comma-terminated field; value is its first character (0 when empty).</summary>
		public bool ExtractFromString(out byte value)
		{
			string field;
			value = 0;
			if (_current >= _size || !ExtractFromString(out field, RemSize, (byte)','))
				return false;
			if (field.Length > 0)
				value = (byte)field[0];
			return true;
		}

		/// <summary>Reads one comma-terminated whole number (0 when the field is empty).</summary>
		public bool ExtractFromString(out uint value)
		{
			string field;
			value = 0;
			if (_current >= _size || !ExtractFromString(out field, RemSize, (byte)','))
				return false;
			field = field.Trim();
			return field.Length == 0 || uint.TryParse(field, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>Reads one comma-terminated price in units of the base code.</summary>
		public bool ExtractFromString(out float value, char basecode)
		{
			string field;
			value = 0;
			if (_current >= _size || !ExtractFromString(out field, RemSize, (byte)','))
				return false;
			field = field.Trim();
			long units;
			if (field.Length == 0)
				return true;
			if (!long.TryParse(field, NumberStyles.Integer, CultureInfo.InvariantCulture, out units))
				return false;
			value = ConvertToFloat(units, basecode);
			return true;
		}

		/// <summary>Decimals of a base code: '0'-'9' count them, 'A'-'F' stand for 1-6.</summary>
		public static int Decimals(char basecode)
		{
			if (basecode >= '0' && basecode <= '9')
				return basecode - '0';
			if (basecode >= 'A' && basecode <= 'F')
				return basecode - 'A' + 1;
			return 2;
		}

		public static float ConvertToFloat(long units, char basecode)
		{
			return (float)(units / Math.Pow(10, Decimals(basecode)));
		}
	}
}
