using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Shows the last price Line
	/// </summary>
	[Description("Shows the last price Line")]
	public class PriceLine : Indicator
	{
		/// <summary>
		/// Step 1: Performs initial set up of this indicator (adding outputs, output description, name setup, etc.)
		/// Please note: Analyis tab inputs are not yet available at this point. Use the OnStart() method to perform 
		/// series initialization and other operations that require access to the analysis tab's input values.
		/// </summary>
		#region Private Parameter
		private Color _color;
		/// <summary>
		/// Backing fields for the line appearance.
		/// </summary>
		private DashStyle _style;
		private int _width;
		#endregion
        protected override void OnInit()
        {
            Add(new OutputDescriptor(new Pen(_color, _width) { DashStyle = _style }, OutputSerieDrawStyle.Line, "PriceLine"));
        }

		/// <summary>
		/// Step 3: This method is executed when the indicator is calculated (with live data or from the chart). 
		/// All indicator logic should be run from here.
		/// </summary>
        protected override void OnCalculate()
        {
            // At the last bar the line is drawn across all the bars at its close.
            if (!IsProcessingBarIndexLast)
                return;
            for (int barsAgo = 0; barsAgo <= ProcessingBarIndex; barsAgo++)
                OutSeries.Set(barsAgo, Close[0]);
        }

		/// <summary>
		/// Returns null rather than a display name.
		/// </summary>
		public override string ToString()
		{
		    return null;
		}

		[Browsable(false)]
		public  string ColorSerialize
		{
		    get { return SerializableColor.ToString(_color); }
		    set { _color = SerializableColor.FromString(value); }
		}

		[Description("Color of the line")]
		[InputParameter]
		[DisplayName("Color")]
		[XmlIgnore] // Ignore the original Color type for serialization
		public Color LineColor
		{
		    get { return _color; }
		    set { _color = value; }
		}

		[Description("Style of line")]
		[DisplayName("Style")]
		[InputParameter]
		public DashStyle LineStyle
		{
		    get { return _style; }
		    set { _style = value; }
		}

		[Description("LineWidth")]
		[InputParameter]
		[DisplayName("Width")]
		public int LineWidth
		{
		    get { return _width; }
		    set { _width = value; }
		}
	}
}
