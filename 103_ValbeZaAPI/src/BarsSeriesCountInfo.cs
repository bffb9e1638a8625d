/*
 * Describes a bars series by instrument and time frame, both held by the base class, plus a bar
 * count fixed at construction.
 */
using System.ComponentModel.Design;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using System.Drawing.Drawing2D;
using Nevron.Presentation.GraphicsCore;
using ATHelper = ValbeZa.Helper;

namespace ValbeZa.API
{
    public partial class BarsSeriesCountInfo : BarsSeriesInfoBase
    {
        /// <summary>
        /// Set only in the constructor; BarsCount exposes it read-only.
        /// </summary>
        private readonly int _barsSeriesCount;

        public BarsSeriesCountInfo(IInstrument instrument, ITimeFrame tf, int barsSeriesCount)
            : base(instrument, tf)
        {
            _barsSeriesCount = barsSeriesCount;
        }

        public int BarsCount { get { return _barsSeriesCount; } }
    	public override string ToString()
    	{
    		return null;
    	}
    }
}
