/*
 * Describes a secondary series on a chart: symbol, time frame, candle templates and an inverted
 * flag. The TimeFrame setter forces an undefined periodicity to Minute, and the CandleTemplates
 * getter creates an empty collection on first read. Clone copies the time frame and the templates
 * through their own Clone methods.
 */
using ValbeZa.Plugins;
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
	[Serializable]
	public sealed class SecondarySerieTemplates : ICloneable
	{
		private string _symbol;

		private TimeFrame _timeFrame;

		private CandleTemplates _candleTemplates;

		private bool _inverted;

		[XmlAttribute]
		public string Symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _symbol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_symbol = value;
			}
		}

		[XmlElement]
		public TimeFrame TimeFrame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _timeFrame;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_timeFrame = value;
				// A numeric periodicity with no named enum member is replaced by Minute on the
				// passed-in object itself, not on a copy.
				if (_timeFrame != null && !Enum.IsDefined(typeof(DatafeedHistoryPeriodicity), _timeFrame.Periodicity))
				{
					_timeFrame.Periodicity = DatafeedHistoryPeriodicity.Minute;
				}
			}
		}

		[XmlElement]
		public CandleTemplates CandleTemplates
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The getter never returns null, even after null was assigned.
				return _candleTemplates ?? (_candleTemplates = new CandleTemplates());
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_candleTemplates = value;
			}
		}

		[XmlAttribute]
		public bool Inverted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _inverted;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_inverted = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			// Writing fields directly skips the TimeFrame setter's periodicity check. Reading
			// CandleTemplates through the property means a null field gets an empty collection on
			// the original too.
			return new SecondarySerieTemplates
			{
				_timeFrame = ((_timeFrame != null) ? ((TimeFrame)_timeFrame.Clone()) : null),
				_symbol = _symbol,
				_candleTemplates = (CandleTemplates.Clone() as CandleTemplates),
				_inverted = _inverted
			};
		}
	}
}
