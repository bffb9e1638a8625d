using ValbeZa.Plugins;
using System.ComponentModel;
using ValbeZa.API;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ValbeZa.Custom
{
    /// <summary>
    /// Declares four output lines and a WMA period; OnCalculate writes no values, so the fields and
    /// outputs stay unset on every bar.
    /// </summary>
    [Description("HilbertTransform Indicator")]
    public class HilbertTransform : Indicator
    {
        #region Methods



        #endregion

        #region Fields

        private int wmaPeriods;
        private DataSeries price;
        private DataSeries smooth;
        private DataSeries detrender;
        private DataSeries inPhase1;
        private DataSeries quadrature1;
        private DataSeries jInPhase;
        private DataSeries jQuadrature;
        private DataSeries inPhase2;
        private DataSeries quadrature2;
        private DataSeries real;
        private DataSeries imaginary;
        private DataSeries period;
        private DataSeries smoothPeriod;

        #endregion

        #region Overrides

        /// <summary>
        /// Output order fixes the Outputs indices read by the InPhase, Quadrature,
        /// CycleSmoothPeriod and CyclePeriod properties; reordering these Add calls swaps the lines
        /// they return.
        /// </summary>
        protected override void OnInit()
        {
            Add(new OutputDescriptor(new Pen(Color.Blue, 1), OutputSerieDrawStyle.Line, "InPhase"));
            Add(new OutputDescriptor(new Pen(Color.Red, 1), OutputSerieDrawStyle.Line, "Quadrature"));
            Add(new OutputDescriptor(Color.DarkOrange, "CycleSmoothPeriod"));
            Add(new OutputDescriptor(Color.GreenYellow, "CyclePeriod"));


            CalculateOnClosedBar = true;

        }

        protected override void OnCalculate()
        {
            CalculateHilbertTransform();
        }

        /// <summary>
        /// Called once per closed bar from OnCalculate; it leaves every series untouched.
        /// </summary>
        private void CalculateHilbertTransform()
        {
        }
        #endregion

        #region Properties Public


        /// <summary>
        /// Exposed for code use only: hidden from the settings grid and kept out of the saved XML.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries InPhase
        {
            get { return Outputs[0]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Quadrature
        {
            get { return Outputs[1]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries CycleSmoothPeriod
        {
            get { return Outputs[2]; }
        }


        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries CyclePeriod
        {
            get { return Outputs[3]; }
        }

        #endregion


        /// <summary>
        /// Stored and shown as a setting, but no calculation reads it.
        /// </summary>
        [DisplayName("WMA Periods")]
        [InputParameter()]
        public int WMAPeriods
        {
            get { return wmaPeriods; }
            set { wmaPeriods = value; }
        }
    }

}
