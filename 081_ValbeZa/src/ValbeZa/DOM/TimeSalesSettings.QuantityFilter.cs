/*
 * Defines an inclusive trade-size range without colors. TimeSalesSettings keeps these in its
 * filter list, IsBlock reports whether a print falls inside the range, and Clone copies both
 * bounds.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.API;
using ValbeZa.Plugins;
using QuantityFilter = ValbeZa.DOM.TimeSalesSettings.QuantityFilter;

namespace ValbeZa.DOM
{
    public partial class TimeSalesSettings
	{
		#region Nested type: QuantityFilter

		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class QuantityFilter : SettingsBase<QuantityFilter>
		{
			#region Public Properties

			[CategoryGeneral]
			[XmlAttribute]
			[DefaultValue(0)]
			[DisplayName("From")]
			public int From { get; set; }

			[XmlAttribute]
			[CategoryGeneral]
			[DefaultValue(0)]
			[DisplayName("To")]
			public int To { get; set; }

		    #endregion

			#region Public Methods

			public override string ToString()
			{
				return string.Format("{0} - {1}", From, To);
			}

			public bool IsBlock(DatafeedTimeSalesInfo ts)
			{
				// This is the same inclusive test as QuantityAlert.IsAlert. With the unset bounds
				// 0 and 0, only prints of size 0 are blocked.
				return From <= ts.Size && ts.Size <= To;
			}

			public override QuantityFilter Clone()
			{
				var qf = new QuantityFilter
				{
					From = From,
					To = To,
				};

				return qf;
			}

			#endregion
        }

        #endregion
    }
}
