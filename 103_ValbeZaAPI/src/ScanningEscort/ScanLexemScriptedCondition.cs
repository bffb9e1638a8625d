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
	/// <summary>
	/// A token that wraps a scripted condition, with an optional bar offset and a series name.
	/// </summary>
	[Serializable]
	public sealed class ScanLexemScriptedCondition : ScanLexem
	{
        private ScriptedConditionBase _condition;

        private int? _barsAgo;

        private string _serie;

		/// <summary>
		/// Not written to XML. The condition is saved and restored only through XmlCondition, as a
		/// TAState element.
		/// </summary>
		[XmlIgnore]
		public ScriptedConditionBase Condition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _condition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_condition = value;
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

		/// <summary>
		/// A null Serie writes no attribute, and it stays unset on load.
		/// </summary>
		[XmlAttribute]
		public string Serie
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _serie;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_serie = value;
			}
		}

		[XmlElement]
		public TAState XmlCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _condition != null ? new TASerializator(null).Save(_condition) : null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_condition = new TASerializator(null).Restore(value) as ScriptedConditionBase;
			}
		}

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object on load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemScriptedCondition()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemScriptedCondition(ScriptedConditionBase condition, int? barsAgo, string serie)
		{
			_condition = condition;
			_barsAgo = barsAgo;
			_serie = serie;
		}

		/// <summary>
		/// The condition of a scripted condition's tool with its bars ago; its series are added by AddIndicator.
		/// </summary>
		internal ScanLexemScriptedCondition(ScanToolScriptedCondition tool)
			: this(tool.Condition, tool.BarsAgo, null)
		{
		}

		/// <summary>
		/// The instrument the condition is asked on instead of the scanned one; null for the scanned one.
		/// </summary>
		[XmlIgnore]
		public IInstrument OutsideWatchlistRequest { get; set; }

		/// <summary>
		/// The time frame the condition is asked on instead of the scan's; null for the scan's.
		/// </summary>
		[XmlIgnore]
		public ITimeFrame OutsideTFRequest { get; set; }

		/// <summary>
		/// Adds an output series of the condition that the lexem reads; the first one added is its Serie.
		/// </summary>
		public void AddIndicator(ITimeFrame timeFrame, IInstrument instrument, string serie, bool inUse)
		{
			if (inUse && _serie == null)
				_serie = serie;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return new ScanLexemScriptedCondition(_condition, _barsAgo, _serie);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void Verify()
		{
			if (Condition == null)
				throw new ApplicationException("Condition is null");
		}
	}
}
