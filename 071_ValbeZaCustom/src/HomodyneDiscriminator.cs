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
    /// Declares a single output line; OnCalculate writes no values, so Homodyne stays unset.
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
        }

        protected override void OnCalculate()
        {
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
