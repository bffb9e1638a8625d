/*
 * Defines an inclusive trade-size range paired with a back and fore color, nested in
 * TimeSalesSettings and edited as an expandable row in a property grid. IsAlert tests a
 * time-and-sales print against the range, and Clone gives TimeSalesSettings.Clone an independent
 * copy for each entry of its alert list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml;
using QuantityAlert = ValbeZa.DOM.TimeSalesSettings.QuantityAlert;

namespace ValbeZa.DOM
{

    public partial class TimeSalesSettings
    {
		#region Nested type: QuantityAlert

		[TypeConverter(typeof(ExpandableObjectConverter))]
        public class QuantityAlert : SettingsBase<QuantityAlert>
        {
            #region Public Properties

			[CategoryGeneral]
			[XmlAttribute]
			[DefaultValue(0)]
			[DisplayName("From")]
			public int From { get; set; }

			[CategoryGeneral]
			[XmlAttribute]
			[DefaultValue(0)]
			[DisplayName("To")]
			public int To { get; set; }

			[CategoryColors]
			[XmlElement(typeof(XmlColor))]
			[DefaultValue(typeof(Color), "Empty")]
			[DisplayName("Back Color")]
			public Color BackColor { get; set; }

			[CategoryColorsAttribute]
			[XmlElement(typeof(XmlColor))]
			[DefaultValue(typeof(Color), "Empty")]
			[DisplayName("Fore Color")]
			public Color ForeColor { get; set; }

			#endregion

			#region Public Methods

			public override string ToString()
			{
				// This is the collapsed text shown for the row: From 100 and To 500 display as
				// "100 - 500".
				return String.Format("{0} - {1}", From, To);
			}

			public bool IsAlert(DatafeedTimeSalesInfo ts)
			{
				// Both ends are inclusive. With From 100 and To 500, sizes 100 and 500 alert but
				// 501 does not. If From is greater than To, no size matches.
				if (ts.Size >= From && ts.Size <= To)
					return true;
				return false;
			}

			public override QuantityAlert Clone()
			{
				// Color is a struct, so the copy holds its own color values and shares nothing
				// with this instance.
				var qf = new QuantityAlert
				{
					From = From,
					To = To,
					BackColor = BackColor,
					ForeColor = ForeColor
				};

				return qf;
			}

			#endregion
		}

		#endregion
    }
}
