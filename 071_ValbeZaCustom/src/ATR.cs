namespace ValbeZa.Custom
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using ValbeZa.API;
    using ValbeZa.Plugins;
    using ValbeZa.Helper;


    /// <summary>
    /// The Average True Range (ATR), which was developed by J. Welles Wilder, is 
	/// an indicator that measures volatility. As is true for most of his indicators, 
	/// Wilder designed the ATR with commodities and daily prices in mind. Commodities 
	/// are often more volatile than stocks, and frequently experience gaps and limit 
	/// moves, which happen when a commodity opens up or down its maximum allowed move 
	/// for the session. A volatility formula that was based on the high-low range 
	/// only would be unable to capture volatility from gap or limit moves. Wilder, 
	/// therefore, developed the Average True Range to capture this 'missing' 
	/// volatility. Keep in mind that ATR does not provide an indication of price 
	/// direction, but merely volatility. 
    /// </summary>
    [Description("The Average True Range (ATR), which was developed by J. Welles Wilder, is " +
    "an indicator that measures volatility. As is true for most of his indicators, " +
    "Wilder designed the ATR with commodities and daily prices in mind. Commodities " +
    "are often more volatile than stocks, and frequently experience gaps and limit " +
    "moves, which happen when a commodity opens up or down its maximum allowed move " +
    "for the session. A volatility formula that was based on the high-low range " +
    "only would be unable to capture volatility from gap or limit moves. Wilder, " +
    "therefore, developed the Average True Range to capture this 'missing' " +
    "volatility. Keep in mind that ATR does not provide an indication of price " +
    "direction, but merely volatility.")]
    public class ATR : Indicator
    {
        #region Methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Gray, "TR"));
            Add(new OutputDescriptor(Color.Red, "ATR"));
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            // True range is the largest of the bar's span and the gaps from the previous close to
            // this high and low: high 12, low 10, previous close 8 gives max(2, 4, 2) = 4. The first
            // bar has no previous close, so only its own high-low span is used there.
            Double tr = ProcessingBarIndex == 0
                ? High[0] - Low[0]
                : Math.Max(High[0] - Low[0], Math.Max(Math.Abs(High[0] - Close[1]), Math.Abs(Low[0] - Close[1])));
            // Wilder smoothing keeps Period - 1 parts of the previous ATR and adds one part of
            // today's range: with Period 14, ATR 3 and TR 4 the result is (13 × 3 + 4) / 14 ≈
            // 3.07. A Period of zero divides by zero.
            Double atr = (((Period - 1) * Outputs[1][1]) + tr) / Period;

            // Index 0 holds TR and index 1 holds ATR, in the same order the plots are added.
            Outputs[0].Set(tr);
            Outputs[1].Set(atr);
        }
        #endregion

        #region Properties
        [InputParameter]
        [Description("Historical Bars")]
        public Int32 Period { get; set; } = 14;
        #endregion
    }
}
