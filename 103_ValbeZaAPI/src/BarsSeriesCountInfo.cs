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
    public partial class BarsSeriesCountInfo : BarsSeriesInfoBase
    {
        /// <summary>
        /// The count is readonly, so it is fixed for the lifetime of the object.
        /// </summary>
        private readonly int _barsSeriesCount;
        public int BarsCount { get { return 0; } }
    	public override string ToString()
    	{
    		return null;
    	}
    }
}
