/*
 * Declares a grid column that shows the "Occurred" plot of a scripted condition chosen by name.
 * Setting ConditionName stores the name. The Condition getter then creates the condition through
 * ApiManager on first read and caches it, and OnCalculate passes it to CalculateValue. The
 * inherited IndicatorName and XmlIndicator are hidden and replaced by XmlCondition, so the
 * condition object itself is written under "Condition".
 */
namespace ValbeZa.API
{
	#region Usings

	using ValbeZa.Helper;
	using ValbeZa.Plugins;
	using ValbeZa.Plugins.Attributes;

	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	#endregion

	public sealed class ScriptedConditionColumn : IndicatorColumn
	{
		#region Variables

		/// <summary>
		/// The requested name. It drives lazy creation and serves as the display name until a
		/// condition exists.
		/// </summary>
		private string _conditionName;
		/// <summary>
		/// Cached condition, filled either by deserialization through XmlCondition or by the
		/// Condition getter.
		/// </summary>
		private ScriptedConditionBase _condition;

		#endregion

		#region Properties

		[Browsable(false)]
		[XmlIgnore]
		public override string IndicatorName
		{
			get { return null; }
			set { }
		}

		[Browsable(false)]
		[XmlIgnore]
		public override IndicatorBase XmlIndicator
		{
			get { return null; }
			set { }
		}

		[ReadOnly(true)]
		[XmlIgnore]
		[CategoryGeneral]
		[Clonable(AllowAutoClone = false)]
		public string ConditionName
		{
			// Once a condition exists its Name wins. For example, if "A" is loaded and then "B" is
			// set, reads still give A's name, and the cached condition is not replaced.
			get { return _condition != null ? _condition.Name : _conditionName; }
			set { _conditionName = value; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public ScriptedConditionBase Condition
		{
			get
			{
				// The user build's condition of that name, created on first use.
				if (_condition == null && ApiManager != null && !string.IsNullOrEmpty(_conditionName))
					_condition = ApiManager.CreateScriptedCondition(_conditionName) as ScriptedConditionBase;
				return _condition;
			}
		}

		[Browsable(false)]
		[XmlElement("Condition")]
		public ScriptedConditionBase XmlCondition
		{
			// Reads the field directly rather than Condition, so serializing never triggers
			// creation.
			get
			{
				return _condition;
			}
			set
			{
				_condition = value;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public override int Decimals
		{
			get { return 0; }
			set { }
		}

		[Browsable(false)]
		[XmlIgnore]
		public override PriceType InputPriceType
		{
			// Passes the base value through, but writes are ignored, so the input price type
			// cannot be changed here.
			get { return base.InputPriceType; }
			set { }
		}

		#endregion

		#region Methods

		protected override void OnCalculate()
		{
			// Condition may still be null here when no ApiManager or name is available.
			CalculateValue(Condition, ScriptedConditionBase.PlotOccurredName);
		}

		public override string FormatValue(double value)
		{
			return base.FormatValue(value);
		}

		protected internal override void GenerateDefaultCaption(Type type = null)
		{
		}

		public override ColumnValueHighlightType HighlightType
		{
			get
			{
				return ColumnValueHighlightType.None;
			}
		}

		public override string DisplayName
		{
			get
			{
				// ToString returns the same value, so lists and the grid show the condition name.
				return ConditionName;
			}
		}

		public override string ToString()
		{
			return DisplayName;
		}

		#endregion
	}
}
