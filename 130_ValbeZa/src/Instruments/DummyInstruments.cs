/*
 * Supplies a placeholder instrument with zero tick size and five digits, whose rounding leaves
 * prices unchanged and which compares equal to anything.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace Instruments
{
	internal class DummyInstruments
	{
		private class NullInstrument : Instrument, IInstrument, IEqualityComparer<IInstrument>, IComparable<IInstrument>, IComparer<IInstrument>, ICloneable<IInstrument>, System.ICloneable, IFormattable
		{
			public NullInstrument()
				: base(null)
			{
			}

			double IInstrument.TickSize
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return 0.0;
				}
			}

			int IInstrument.Digits
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return 5;
				}
			}

			/// <summary>
			/// Each rounding overload returns its input unchanged and ignores any tick size,
			/// direction or order type, so 1.234567 stays 1.234567.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			double IInstrument.Round2TickSize(double value)
			{
				return value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			double IInstrument.Round2TickSize(double value, double tickSize)
			{
				return value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			double IInstrument.Round2TickSize(double value, double tickSize, OrderDirection direction, OrderType orderType)
			{
				return value;
			}

			/// <summary>
			/// Equals is true for any argument, null included, and every hash is zero, so hashed
			/// collections treat all instances as one key.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override bool Equals(object obj)
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int GetHashCode()
			{
				return 0;
			}
		}
	}
}
