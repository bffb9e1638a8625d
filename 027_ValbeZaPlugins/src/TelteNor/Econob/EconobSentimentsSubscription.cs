using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.Econob
{

	/// <summary>
	/// A subscription to the Econob sentiments 
	/// </summary>
	public struct EconobSentimentsSubscription : IEquatable<EconobSentimentsSubscription>
	{
		#region Private fields
		private readonly IInstrument _instrument;
		private readonly SentimentTypeDesc _type;
		private readonly ITimeFrame _period;
		#endregion

		/// <summary>
		/// Creates a new subscription
		/// </summary>
		/// <param name="instrument">The instrument for which to subscribe</param>
		/// <param name="type">The type of sentiment</param>
		/// <param name="period">The timeframe</param>
		public EconobSentimentsSubscription(IInstrument instrument,
											SentimentTypeDesc type,
											ITimeFrame period)
		{
			_instrument = instrument;
			_type = type;
			_period = period;
		}
		
		/// <summary>
		/// The instrument 
		/// </summary>
		public readonly IInstrument Instrument => _instrument;
		
		/// <summary>
		/// Always returns null; the core argument is not used.
		/// </summary>
		public string GetISIN(ICore core)
		{
			return null;
		}
		/// <summary>
		/// The type of the sentiment
		/// </summary>
		public readonly SentimentTypeDesc Type => _type;
		/// <summary>
		/// The timeframe
		/// </summary>
		public readonly ITimeFrame Period => _period;

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
		/// </returns>
		public bool Equals(EconobSentimentsSubscription other)
		{
			// Equality covers instrument, type and period, each through its default comparer, so
			// reference types compare by their own Equals and two nulls count as equal.
			return EqualityComparer<IInstrument>.Default.Equals(_instrument, other._instrument)
				&& EqualityComparer<SentimentTypeDesc>.Default.Equals(_type, other._type)
				&& EqualityComparer<ITimeFrame>.Default.Equals(_period, other._period);
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="obj">Another object to compare to.</param>
		/// <returns>
		/// true if <paramref name="obj" /> and this instance are the same type and represent the same value; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Boxed values of other types, and null, compare unequal.
			return obj is EconobSentimentsSubscription other && Equals(other);
		}
		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer that is the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Overflow wraps instead of throwing, which the multiply by 397 relies on.
			unchecked
			{
				// The default comparer yields 0 for a null instrument, so
				// default(EconobSentimentsSubscription) hashes without throwing.
				int hash = EqualityComparer<IInstrument>.Default.GetHashCode(_instrument);
				// Multiplying by the odd prime 397 before XOR makes field order matter: swapping
				// hash values between fields changes the result.
				hash = (hash * 397) ^ EqualityComparer<SentimentTypeDesc>.Default.GetHashCode(_type);
				hash = (hash * 397) ^ EqualityComparer<ITimeFrame>.Default.GetHashCode(_period);
				return hash;
			}
		}
	}
}
