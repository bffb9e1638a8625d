using System.ComponentModel.Design;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using System.Collections;
using System.Collections.Generic;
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
    public class ChartDrawings : IEnumerable<IDrawObject>
    {
        /// <summary>
        /// Drawings are keyed by their tag string, so each tag maps to at most one drawing. The
        /// default string comparer makes tags case-sensitive.
        /// </summary>
        internal readonly Dictionary<string, IDrawObject> Drawings;

        /// <summary>
        /// The constructor is internal, so scripts can read and enumerate chart drawings but cannot
        /// create a collection themselves.
        /// </summary>
        internal ChartDrawings()
        {
            
        }

        /// <summary>
        /// Quantity of the chart drawings.
        /// </summary>
        public int Count { get { return 0; } }

        /// <summary>
        /// Get a draw object by tag
        /// </summary>
        public IDrawObject this[string tag]
        {
            get { return null; }
        }

        public IEnumerator<IDrawObject> GetEnumerator()
        {
            return null;
        }

        /// <summary>
        /// This non-generic enumerator is only for IEnumerable callers. foreach over this type uses
        /// the generic overload.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return null;
        }
    }
}
