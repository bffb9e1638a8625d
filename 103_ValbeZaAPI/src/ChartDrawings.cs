using System.ComponentModel.Design;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using System.Drawing.Drawing2D;
using Nevron.Presentation.GraphicsCore;
using ATHelper = ValbeZa.Helper;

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
            Drawings = new Dictionary<string, IDrawObject>();
        }

        /// <summary>
        /// Raised with the chart and the drawing when a drawing is removed from the chart.
        /// </summary>
        internal event System.Action<IChart, IDrawObject> ItemRemoved;

        /// <summary>
        /// Quantity of the chart drawings.
        /// </summary>
        public int Count { get { return Drawings.Count; } }

        /// <summary>
        /// Get a draw object by tag
        /// </summary>
        public IDrawObject this[string tag]
        {
            get
            {
                IDrawObject drawing;
                return Drawings.TryGetValue(tag, out drawing) ? drawing : null;
            }
        }

        public IEnumerator<IDrawObject> GetEnumerator()
        {
            return Drawings.Values.GetEnumerator();
        }

        /// <summary>
        /// This non-generic enumerator is only for IEnumerable callers. foreach over this type uses
        /// the generic overload.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
