using System.ComponentModel.Design;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Controls.Charts;
using ValbeZa.Custom;
using ValbeZa.DefaultStrategies;
using ValbeZa.Error;
using ValbeZa.Helper;
using ValbeZa.ScriptControl;
using ValbeZa.StatisticsReports;
using ValbeZa.Text;
using ZedGraph;
using System.Drawing.Drawing2D;
using ValbeZa.Indicator;
using ValbeZa.Helper.TraceTool.Arguments;
using ICSharpCode.TextEditor.Actions;
using Nevron.Presentation.GraphicsCore;
using ATHelper = ValbeZa.Helper;
using ARDB = ValbeZa.ExtDfPattern;

namespace ValbeZa.API
{
    /// <summary>
    /// The instrument and the time frame are readonly and are set only when the object is
    /// constructed.
    /// </summary>
    public abstract class BarsSeriesInfoBase
    {
        protected readonly IInstrument _instrument;
        protected readonly ITimeFrame _tf;

        public IInstrument Instrument { get { return null; } }

        public ITimeFrame TimeFrame { get { return null; } }

        /// <summary>
        /// The constructor is protected, so only derived info types create instances. Neither
        /// argument is checked for null.
        /// </summary>
        protected BarsSeriesInfoBase(IInstrument instrument, ITimeFrame tf)
        {
            _instrument = instrument;
            _tf = tf;
        }
    }

    public partial class BarsSeriesInfo : BarsSeriesInfoBase
    {
        public override bool Equals(object obj)
        {
            return true;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return null;
        }
    }
}
