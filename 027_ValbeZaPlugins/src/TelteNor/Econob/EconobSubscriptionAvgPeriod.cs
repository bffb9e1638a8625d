/*
 * Value key pairing a time frame with a sentiment type, usable in hashed collections because
 * equality and hash code use the same two fields.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins.TelteNor.Econob;

namespace ValbeZa.Plugins.TelteNor.Econob
{

	public struct EconobSubscriptionAvgPeriod : IEquatable<EconobSubscriptionAvgPeriod>
	{
		#region Private fields
		private readonly ITimeFrame _timeFrame;
		private readonly SentimentTypeDesc _type;
		#endregion

		public EconobSubscriptionAvgPeriod(ITimeFrame timeFrame, SentimentTypeDesc type)
		{
			_timeFrame = timeFrame;
			_type = type;
		}
		
		public ITimeFrame TimeFrame => _timeFrame;
		public SentimentTypeDesc Type => _type;
		
		public override bool Equals(object obj)
		{
			return obj is EconobSubscriptionAvgPeriod other && Equals(other);
		}
		public bool Equals(EconobSubscriptionAvgPeriod other)
		{
			// The default comparers treat two null time frames as equal.
			return EqualityComparer<ITimeFrame>.Default.Equals(_timeFrame, other._timeFrame)
				&& EqualityComparer<SentimentTypeDesc>.Default.Equals(_type, other._type);
		}
		public override int GetHashCode()
		{
			unchecked
			{
				// Unchecked lets the product wrap on overflow. For example, a time frame hash of 2
				// and a type hash of 5 give 2 * 397 = 794, and 794 XOR 5 = 799.
				return (EqualityComparer<ITimeFrame>.Default.GetHashCode(_timeFrame) * 397)
					^ EqualityComparer<SentimentTypeDesc>.Default.GetHashCode(_type);
			}
		}
	}
}
