using ValmeTor.Base;
using ValbeZa.Plugins;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.UserCode;
using ValbeZa.Custom;
using ValbeZa.Helper;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

// USER NAMESPACES - BEGIN
using System.Runtime.CompilerServices;
using ValbeZa.API;



// USER NAMESPACES - END

namespace ValmeTor.StopEscorts
{
    /// <summary>
    /// Stop escort that places the stop at the lowest or highest bar within a span of bars, with
    /// separate spans for the initial stop, the soft trail and the hard trail.
    /// </summary>
    public class Stop_BarByBar : StopBase
    {
        private int _barsBackInitialStop;
        private int _barsBackSoftTrail;
        private int _barsBackHardTrail;

        /// <summary>
        /// NoInlining keeps each member as its own JIT-compiled method, so it always shows up as a
        /// separate call and stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object CloneEscort()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, string analyzerSession)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            return default(double);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
        {
            return default(double);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsInitialStop()
        {
            return true;
        }

        /// <summary>
        /// XmlIgnore keeps this span out of XmlSerializer output, so it is not written or restored
        /// through XML serialization.
        /// </summary>
        [InputParameter]
        [Description("Lowest/highest bar within this bar span")]
        [XmlIgnore()]
        public int BarsBackInitialStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The hard-trail span is an input parameter that is likewise left out of XML
        /// serialization.
        /// </summary>
        [XmlIgnore()]
        [InputParameter]
        [Description("Lowest/highest bar within this bar span")]
        public int BarsBackHardTrail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The soft-trail span is an input parameter that is likewise left out of XML
        /// serialization.
        /// </summary>
        [XmlIgnore()]
        [InputParameter]
        [Description("Lowest/highest bar within this bar span")]
        public int BarsBackSoftTrail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
