/*
 * Paints the instrument's latest bid and ask as text at their price levels on the chart. OnStart
 * builds the text brush from TextColor. OnPaint reads the last Level1 quote, converts each price
 * to a y position and writes the instrument name, the price to one decimal and an abbreviated
 * size. OnDispose frees the font and brush. The font and colour arrive through TextFont and
 * TextColor or through the string forms used for settings export and import.
 */
#region Using declarations
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;
#endregion
namespace ValbeZa.Custom
{
	/// <summary>
	/// Version: 1.0
	/// ShowBidAsk to the Market Depths DemoCode
	/// 
	/// 
	/// Indicator imposes a realtime Bid;Ask text imposement on chart
	/// </summary>
	[Description("Shows Bid and Ask on Chart.")]
	public class ShowBidAsk : Indicator
	{
		
		
		 private Font font;
		 private Color? textColor;
		 private SolidBrush brush;
	
		 #region Draw Methods
		 private Color GetTextColorSolid()
		 {
		    // Keeps the colour's red, green and blue but forces full opacity. An unset TextColor,
		    // the default Color with all channels 0, thus becomes opaque black.
		    Color value = Color.FromArgb(255 , TextColor);    
		    return value;
		 }
		 #endregion
		
		
		 #region Overrides Methods
		
		 protected override void OnInit()
	     {
			
			this.AddLine(new LevelLine(new Pen(Color.DarkGreen,2) {DashStyle = DashStyle.Dot}, 0, "Bid"));
        	this.AddLine(new LevelLine(new Pen(Color.DarkRed,2) {DashStyle = DashStyle.Dot}, 0, "Ask"));
			
		}
		
			
		 protected override void OnStart()
	     {
			// Each start replaces the brush and disposes the old one, so a TextColor change takes
			// effect only at the next start.
			if (brush != null)
				brush.Dispose();

			brush = new SolidBrush(GetTextColorSolid());
	     }
		
		 protected override void OnDispose()
		 {
			if (this.font != null)
				this.font.Dispose();
			
			if (brush != null)
				brush.Dispose();
				
			
		 }
		 #endregion

          #region Paint Methods
        
		  /// <summary>
          /// Right Paint Method
          /// USes GetYValueByPosition
          /// </summary>
          /// <param name="graphics">graphics</param>
          /// <param name="bounds">bounds</param>
          /// <param name="min">min</param>
          /// <param name="max">max</param>
          public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
          {
         	
          	IInstrument tfInstrument = this.Instrument;
          	
          	// Only an Instrument object is painted; a null or other IInstrument draws nothing.
          	if (tfInstrument == null || ! (tfInstrument is Instrument))
          		return;
          	// The instrument's last quote gives the bid and ask.
          	Level1Quote marketDepthL1 = Core.RealtimeManager.GetLastQuote(tfInstrument);
          	if (marketDepthL1 == null)
          		return;
          		
          	
          	int vBidXPos = bounds.Left + 5;
          	// Each text is placed at its price's y position on the chart, 5 pixels in from the
          	// left edge.
          	int vBidYPos = (int)Chart.GetYByValue(this, marketDepthL1.BidPrice);
          	int vAskXPos = bounds.Left + 5;
          	int vAskYPos = (int)Chart.GetYByValue(this, marketDepthL1.AskPrice);
          	
          	//Draw Bid and Ask
          	
          	StringBuilder vBidString = new StringBuilder(  tfInstrument.Name,64);
          	StringBuilder vAskString = new StringBuilder( tfInstrument.Name ,64);
          	
          	// Name and label are joined with no space: name ABC, bid 101.24 and size 1500 give
          	// "ABCBid: 101.2 | 1K ".
          	vBidString.Append("Bid: " +  marketDepthL1.BidPrice.ToString("0.0") + " | " );
          	vAskString.Append("Ask: " +  marketDepthL1.AskPrice.ToString("0.0") + " | " );
          	
          	appendNumberThreeDigits(vBidString, marketDepthL1.BidSize ); 
              appendNumberThreeDigits(vAskString, marketDepthL1.AskSize); 
         	
              
          	int fontHeigth = (int) this.font.GetHeight(graphics) -3;
          	
          	
          	graphics.DrawString(vBidString.ToString(), this.font, brush, vBidXPos, vBidYPos);
          	// The ask text is raised by the font height less 3 pixels, so it sits above its price
          	// line while the bid text hangs below its own.
          	graphics.DrawString(vAskString.ToString(), this.font, brush, vAskXPos, vAskYPos - fontHeigth);
            
          
          }
		  
		   /// <summary>
		   /// Shortens a size by integer division: 2,500,000,000 gives "2B", 2,345,678 gives "2.3M"
		   /// (the tenths digit is cut, not rounded), 1,500 gives "1K " and 999 gives "999 ". A
		   /// negative size keeps its sign on the whole part.
		   /// </summary>
		   private void appendNumberThreeDigits(StringBuilder a, long b)
          {
            if(Math.Abs(b) >= 1000000000)
              {
                  a.Append((b / 1000000000).ToString("#,##0") + "B");
              }
              else if(Math.Abs(b) >= 1000000)
              {
                  a.Append((b / 1000000));
                  a.Append( "." + (Math.Abs(b) % 1000000 / 100000).ToString("0") + "M" );
              }
              else if(Math.Abs(b) >= 1000)
              {
                  a.Append((b / 1000).ToString("#,##0") + "K ");
              }
              else
              {
                  a.Append(b.ToString("#,##0") + " ");
              }
              
          }
		   
		   
		           
		  #endregion
		 
          public override string ToString()
          {
              return this.Name;
          }
		  
	         // Key-Value to identify an objet during Core.Settings-Export/Import
          
          [Browsable(false)]
          public string FontSerialize
          {
              get { return SerializableFont.ToString(this.font); }
              set
              {
		      	
                  this.font = SerializableFont.FromString(value);
		      	
              }
		     
          }

          [XmlIgnore]
          [InputParameter]
          [Description("TextFont")]
          public Font TextFont
          {
              // The font held here, whether set through this property or FontSerialize, is the one
              // OnDispose disposes.
              get { return this.font; }
              set
              {
		      
                  this.font = value;
              }
          }
		  
          [Browsable(false)]
          public string ColorSerialize
          {
              // Reads through TextColor, so an unset colour is exported as the default Color.
              get { return SerializableColor.ToString(this.TextColor); }
              set
              {
                  this.textColor = SerializableColor.FromString(value);
              }
          }
		  
		     [XmlIgnore]
          [InputParameter]
          [Description("TextColor")]
          public Color TextColor
          {
              get { return this.textColor.GetValueOrDefault(); }
              set
              {
                  this.textColor = value;
              }
          }

    }
}
