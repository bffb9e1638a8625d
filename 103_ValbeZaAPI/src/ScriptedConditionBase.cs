/*
 * Declares an abstract indicator base for scripted conditions. It exposes four read-only
 * condition-type flags under "Condition Types", signal state, virtual lookups for entry, stop and
 * target series, and the trade inputs of the external control script group. Derived classes get
 * protected setters for the flags and AnalyzerText, and they can override the series lookups,
 * color, quality and the Recalculate/Reset hooks. The "Occurred" plot name is the link a condition
 * column uses to read results.
 */
namespace ValbeZa.API
{
	#region Usings

	using ValbeZa.Helper;
	using ValbeZa.Plugins;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Xml.Serialization;
	using System.Windows.Forms;

	#endregion

	public abstract class ScriptedConditionBase : IndicatorBase, IScriptedCondition
	{
		/// <summary>
		/// ScriptedConditionColumn passes this name to CalculateValue to select the plot it
		/// displays.
		/// </summary>
		public const string PlotOccurredName = "Occurred";

		/// <summary>
		/// Array.Empty returns one shared zero-length array. Used as an IList it has a fixed size,
		/// so Add or Remove throws NotSupportedException.
		/// </summary>
		private static readonly IList<DataSeries> EmptyList = Array.Empty<DataSeries>();

		protected ScriptedConditionBase()
		{
		}

		/// <summary>
		/// Like the other three flags, the getter returns true whatever the protected setter is
		/// given.
		/// </summary>
		[Browsable(true)]
		[XmlIgnore]
		[ReadOnly(true)]
		[Category("Condition Types")]
		[DisplayName("Is Entry")]
		public bool IsEntry
		{
			get { return true; }
			protected set {}
		}

		[Browsable(true)]
		[XmlIgnore]
		[ReadOnly(true)]
		[Category("Condition Types")]
		[DisplayName("Is Stop")]
		public bool IsStop
		{
			get { return true; }
			protected set {}
		}

		[Browsable(true)]
		[XmlIgnore]
		[ReadOnly(true)]
		[Category("Condition Types")]
		[DisplayName("Is Target")]
		public bool IsTarget
		{
			get { return true; }
			protected set {}
		}

		[Browsable(true)]
		[XmlIgnore]
		[ReadOnly(true)]
		[Category("Condition Types")]
		[DisplayName("Is Fixed to Entry")]
		public bool IsFixedToEntry
		{
			get { return true; }
			protected set {}
		}

		[Browsable(false)]
		[XmlIgnore]
		public SignalType LastSignal
		{
			get
			{
				return default(SignalType);
			}
			set
			{
			}
		}

		/// <summary>
		/// A getter-only auto-property, so it can be assigned only in a constructor.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public ISeries<SignalType> Signal { get; }

		[Browsable(false)]
		[XmlIgnore]
		public IOrder InitialOrder
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		#region Methods

		/// <summary>
		/// In the base class this and the stop and target lookups return null, so callers must cope
		/// with null unless a subclass overrides them.
		/// </summary>
		public virtual IList<DataSeries> GetEntries()
		{
			return null;
		}

		public virtual IList<DataSeries> GetStops()
		{
			return null;
		}

		public virtual IList<DataSeries> GetTargets()
		{
			return null;
		}

		/// <summary>
		/// A null Color? here means no signal color is given.
		/// </summary>
		public virtual Color? GetSignalColor()
		{
			return null;
		}

		public virtual int Quality
		{
			get { return 0; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public virtual string AnalyzerText
		{
			get
			{
				return null;
			}
			protected set
			{
			}
		}

		protected internal override void OnAfterInitInternal()
		{
		}

		/// <summary>
		/// A private conversion pair between double and SignalType. As written they return
		/// default(SignalType) and 0.
		/// </summary>
		private static SignalType ToSignalType(double a)
		{
			return default(SignalType);
		}

		private static double ToDouble(SignalType a)
		{
			return 0;
		}

		#endregion
		#region IExternalControlScript

		/// <summary>
		/// Shown in the "Parameters (AT++)" group. Reads give true and writes are discarded.
		/// </summary>
		[DisplayName("Override Previous Stop")]
		[Category("Parameters (AT++)")]
		[Browsable(true)]
		public bool OverridePreviousStop
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public PositionType TradeDirection
		{
			get
			{
				return default(PositionType);
			}
			set
			{
			}
		}

		[Browsable(false)]
		public double TradePrice
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public virtual bool CalculateAllSignals
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Virtual hooks with empty bodies in the base, so overriding them needs no base call.
		/// </summary>
		public virtual void Recalculate()
		{
		}

		public virtual void Reset()
		{
		}

		#endregion
	}
}
