#region Using declarations
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Helper;
using ValbeZa.UserCode;
#endregion
namespace ValbeZa.Custom
{
	/// <summary>
	/// Version: 1.0
	/// Acceleration/Deceleration Indicator
	/// The Acceleration/Deceleration Indicator (AC) , - to calculate the current de- and acceleration of the driving force. In the second quarter of 1999, Bill Williams presented this indicator in his book, New Trading Dimensions .
	/// </summary>
	[Description("Acceleration/Deceleration Indicator calucate the  de- and acceleration of the driving force.")]
	public class AcceleratorOscillator : Indicator
	{
	        
	        #region Variables
		    /// <summary>
		    /// Defaults are 5, 34 and 5; each period has to be greater than 0.
		    /// </summary>
		    private int lowerPeriod = 5;
		    private int higherPeriod = 34;
		    private int period = 5;
		    private Color growingColor;
		    private Color fallingColor;
		    #endregion
        	
           #region Initalize Zeug

		     protected override void OnInit()
		     {
		            //def dieses plot properties zeug...
			  	    Add(new OutputDescriptor(Color.FromArgb(255, 92, 172, 238), "AC"));
			  	    //wieviele param: full, sparse,vertical
			  	    this.Add(new LevelLine(new Pen(Color.FromArgb(255, 255, 39, 39), 2), 0, "ZeroLine"));
			  	    IsOverlay = false;
		     }
           #endregion
		     
           #region Dataseries Berechnung
		     
		     protected override void OnCalculate()
            {
                //change or calc here
#if UNRESOLVED_API // MACD and SMA have no such constructors and Indicator.AddIndicator and Calculate stand nowhere: the cached MACD and SMA of the input are taken
                MACD macd = new MACD(this.HigherPeriod, this.LowerPeriod, 1);
                // A new MACD and SMA are made and registered on every call to OnCalculate.
                SMA sma = new SMA();
                sma.Period = Period;
                
                
                AddIndicator("MACD(BWAC)", macd);
                AddIndicator("SMA(BWAC)", sma);
                
                
                macd.Calculate();
                sma.Calculate();
#else
                MACD macd = MACD(this.HigherPeriod, this.LowerPeriod, 1);
                SMA sma = SMA(Period);
#endif
                
                
             	// The value equals the MACD difference minus the SMA plot at the current bar.
#if UNRESOLVED_API // the Plots model (AutoColor, a plot's Close, Low, High and Color) and Line.Zero stand nowhere: the value is set in the output and coloured by its rise
             	Plots[0].Set(macd.Diff[0] - sma.Plots[0][0]);
            	Plots[0].AutoColor();
            	
                // The bar takes the growing colour when the plot's close is above its low and the
                // falling colour otherwise.
                if (Plots[0].Close > Plots[0].Low)
                         Plots[0].Color = GrowingColor;
                else 
                         Plots[0].Color =FallingColor;                  
                 
                // The zero line is kept at zero on every calculation.
                Lines[0].Zero = 0; 
#else
             	Outputs[0].Set(macd.Diff[0] - sma.Outputs[0][0]);
                // The bar takes the growing colour when the value rises above the previous one and the
                // falling colour otherwise.
                if (Outputs[0][0] > Outputs[0][1])
                         PlotColors[0][0] = GrowingColor;
                else 
                         PlotColors[0][0] =FallingColor;                  
#endif
            }
           #endregion

           #region Access-Property

            [Browsable(false)]
            [XmlIgnore]
            public DataSeries AC
            {
                get
                {
                    return Outputs[0];
                }
            }
		     

            /// <summary>
            /// LowerPeriod. Default is 5. Must be greater than 0
            /// </summary>
            [Description("LowerPeriod. Default is 5.")]
            [InputParameter]
		    public int LowerPeriod
		    {
			    get { return lowerPeriod; }
			    set { lowerPeriod = value; }
		    }
		    
		    /// <summary>
            /// HigherPeriod. Default is 34. Must be greater than 0
            /// </summary>
            [Description("HigherPeriod. Default is 34.")]
            [InputParameter]
		    public int HigherPeriod
		    {
			    get { return higherPeriod;  }
			    set { higherPeriod=value; }
		    }
		    
		    /// <summary>
            /// AO-Period
            /// </summary>
		    [InputParameter]
            [Description("AO-Period. Default is 5.")]
		    public int Period
		    {
			    get { return period; }
			    set { period = value; }
		    }
		    
		    /// <summary>
		    /// Color of the indicator lines if rising
		    /// </summary>
		    [CategoryVisual]
            [DisplayName("Growing Color")]
            [XmlIgnore]
            public Color GrowingColor
            {
                get {return growingColor; }
                set {growingColor = value; }
            }
            [Browsable(false), XmlAttribute]
            public string XmlGrowingColor
            {
                get { return SerializableColor.ToString(this.growingColor); }
                set
                {
                    growingColor = SerializableColor.FromString(value);
                }
            }

		    /// <summary>
		    /// Color of the indicator lines if falling
		    /// </summary>
            [DisplayName("Falling Color")]
            [CategoryVisual]
            [XmlIgnore]
            public Color FallingColor
            {   
                get { return fallingColor; }
                set { fallingColor = value; }
            }
            [Browsable(false), XmlAttribute]
            public string XmlFallingColor
            {
                get { return SerializableColor.ToString(this.fallingColor); }
                set
                {
                    fallingColor = SerializableColor.FromString(value);
                }
            }
            #endregion
	}
}
