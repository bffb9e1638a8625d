/*
 * Immutable value that bundles an instrument, sentiment type, news classification filter and time
 * frame into one sentiment request. Each field is set once in the constructor and read through a
 * matching property.
 */
using System;
using ValbeZa.Plugins.TelteNor.Econob;

namespace ValbeZa.Plugins.TelteNor.Econob
{

	public struct EconobSentimentsRequest
	{
		#region Private fields
		private readonly IInstrument _instrument;
		private readonly SentimentTypeDesc _type;
		private readonly NewsClassificationFilter _newsClassificationFilter;
		private readonly ITimeFrame _period;
		#endregion

		public EconobSentimentsRequest(IInstrument instrument,
									   SentimentTypeDesc type,
									   NewsClassificationFilter newsClassificationFilter,
									   ITimeFrame period)
		{
			_instrument = instrument;
			_type = type;
			_newsClassificationFilter = newsClassificationFilter;
			_period = period;
		}
		
		public readonly IInstrument Instrument => _instrument;
		public string GetISIN()
		{
			return null;
		}
		public readonly SentimentTypeDesc Type => _type;
		/// <summary>
		/// The filter is a class with settable properties, so every copy of this struct shares one
		/// filter object and sees changes made to it.
		/// </summary>
		public readonly NewsClassificationFilter NewsClassificationFilter => _newsClassificationFilter;
		public readonly ITimeFrame Period => _period;
	}
}
