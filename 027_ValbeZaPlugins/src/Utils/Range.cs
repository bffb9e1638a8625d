using System;

namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// A closed range from Min to Max; a single value converts to the range holding only it.
	/// </summary>
	public class Range<T> where T : IComparable<T>
	{
		public Range(T min, T max)
		{
			Min = min;
			Max = max;
		}

		public T Min { get; }

		public T Max { get; }

		/// <summary>
		/// True when the value lies after the range.
		/// </summary>
		public bool Follow(T value)
		{
			return value.CompareTo(Max) > 0;
		}

		/// <summary>
		/// True when the value lies before the range.
		/// </summary>
		public bool Precede(T value)
		{
			return value.CompareTo(Min) < 0;
		}

		public static implicit operator Range<T>(T value)
		{
			return new Range<T>(value, value);
		}

		public override string ToString()
		{
			return Min + "," + Max;
		}
	}
}
