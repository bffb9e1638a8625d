/*
 * Builds a dictionary key for a position from its account and instrument only, so positions that
 * differ in type, price or quantity share a key. GetHashCode and both Equals overloads use the
 * same two fields, which keeps hashing consistent with equality.
 */
using System;

namespace ValbeZa.Plugins
{
	public class DatafeedPositionKey : IEquatable<DatafeedPositionKey>
	{
		private readonly string _account;
		private readonly IInstrument _instrument;

		public string Account
		{
			get { return _account; }
		}

		public IInstrument Instrument
		{
			get { return _instrument; }
		}

		public DatafeedPositionKey (string account, IInstrument instrument)
		{
		    _account = account;
		    _instrument = instrument;
		}

		public DatafeedPositionKey (DatafeedPosition position)
		    : this (position.Account, position.Instrument)
		{
		}

		public override int GetHashCode ()
		{
		    // unchecked lets the multiply wrap on overflow instead of throwing. For example, an
		    // account hash of 10 with a null instrument gives (10 * 397) ^ 0 = 3970.
		    unchecked
		    {
		        int hash = _account != null ? _account.GetHashCode () : 0;
		        return (hash * 397) ^ (_instrument != null ? _instrument.GetHashCode () : 0);
		    }
		}

		public override bool Equals (object obj)
		{
		    return Equals (obj as DatafeedPositionKey);
		}

		/// <summary>
		/// Null Accounts or Instruments match each other. The account comparison is ordinal and
		/// case-sensitive.
		/// </summary>
		public bool Equals (DatafeedPositionKey other)
		{
		    if (ReferenceEquals (other, null))
		        return false;
		    return string.Equals (_account, other._account) && object.Equals (_instrument, other._instrument);
		}
	}
}
