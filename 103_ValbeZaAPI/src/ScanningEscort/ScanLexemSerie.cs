/*
 * A scan lexem that names a series of a given ScanSerieType, optionally on its own instrument and
 * time frame and with a bars-ago offset. Each value has a property that XML serialization can
 * write and read back. The instrument cannot be written as it is, so XML goes through
 * XmlInstrument instead, which turns it into an InstrumentState and back through the Core provider
 * of ValbeZa.UserCode.Providers. Clone builds a new lexem from the current fields through the full
 * constructor.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
	[Serializable]
	public sealed class ScanLexemSerie : ScanLexem
	{
        private ScanSerieType _type;

        private IInstrument _instrument;

        private TimeFrame _timeFrame;

        private int? _barsAgo;

		[XmlAttribute]
		public ScanSerieType Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_type = value;
			}
		}

		[XmlIgnore]
		public IInstrument Instrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _instrument;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_instrument = value;
			}
		}

		/// <summary>
		/// XML sees the instrument only through this state. On read, a null state leaves no
		/// instrument; any other state creates it through the Core provider and casts the result to
		/// IInstrument.
		/// </summary>
		[XmlElement]
		public InstrumentState XmlInstrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _instrument != null ? InstrumentState.GetState(ValbeZa.UserCode.Providers.Core, _instrument) : null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_instrument = value == null ? null : (IInstrument)value.Create(ValbeZa.UserCode.Providers.Core);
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
			}
		}

		[XmlElement]
		public int? BarsAgo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _barsAgo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_barsAgo = value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemSerie()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemSerie(ScanSerieType type, IInstrument instrument, ITimeFrame tf, int? barAgo)
		{
			_type = type;
			_instrument = instrument;
			// Any ITimeFrame is wrapped in a new TimeFrame, the concrete type the XmlElement
			// property can serialize; a null time frame stays null.
			_timeFrame = tf == null ? null : new TimeFrame(tf);
			_barsAgo = barAgo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			 // The clone holds the same instrument object, but it gets a new TimeFrame built from
			 // this one through the constructor.
			 return new ScanLexemSerie(_type, _instrument, _timeFrame, _barsAgo);
		}
	}
}
