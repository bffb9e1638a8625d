namespace ValbeZa.Custom
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using ValbeZa.API;
    using ValbeZa.Plugins;
    using ValbeZa.Helper;


    /// <summary>
    /// The True Range (TR) indicator is taken as the greatest of the following: 
	/// current high less the current low; the absolute value of the current high 
	/// less the previous close; and the absolute value of the current low less 
	/// the previous close. 
    /// </summary>
    [Description("The True Range (TR) indicator is taken as the greatest of the following: " +
    "current high less the current low; the absolute value of the current high " +
    "less the previous close; and the absolute value of the current low less " +
    "the previous close.")]
    public sealed class TR : Indicator
    {
        #region Methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Gray, "TR"));
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            // Uses the previous bar's close, so gaps between bars are counted as well as the bar's
            // own high-low span: high 12, low 10, previous close 8 gives 4.
            // The first bar has no previous close, so only its own high-low span is used there.
            Double tr = ProcessingBarIndex == 0
                ? High[0] - Low[0]
                : Math.Max(High[0] - Low[0], Math.Max(Math.Abs(High[0] - Close[1]), Math.Abs(Low[0] - Close[1])));

            OutSeries.Set(tr);
        }
        #endregion
    }
}
