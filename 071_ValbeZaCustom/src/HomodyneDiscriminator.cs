using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;


namespace ValbeZa.Custom
{
    /// <summary>
    /// Declares a single output line: the cycle period that the homodyne discriminator measures.
    /// </summary>
    [Description("HomodyneDiscriminator")]
    public class HomodyneDiscriminator : Indicator
    {
        #region Methods

        protected override void OnInit()
        {
            // Homodyne reads Outputs[0], so this must stay the first output added.
            Add(new OutputDescriptor(new Pen(Color.DarkOrange, 1), OutputSerieDrawStyle.Line, "Homodyne"));
            CalculateOnClosedBar = true;
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            // The homodyne discriminator's cycle period of Ehlers' Hilbert transform, over a 4-bar WMA of the price.
            HilbertTransform hilbert = CachedCalculationUnits.GetCachedIndicator<HilbertTransform>(InSeries, i => i.WMAPeriods == 4, i => i.WMAPeriods = 4);
            Homodyne.Set(hilbert.CyclePeriod[0]);
        }
        #endregion

        #region Fields



        #endregion

        #region Properties Public


        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Homodyne
        {
            get { return Outputs[0]; }
        }
        #endregion
    }
}
