/*
 * Gathers the look of a chart price alert: layout sizes, untyped button and state backgrounds, a
 * font, and a Pen and Brush per alert state (waiting, activated, canceled), with dashed variants
 * for indicator alerts. Static defaults are built when the type initializes, in declaration order,
 * which matters because the activated default is derived from the waiting one. The
 * properties-button defaults come from TagGeneralBarAppearance.Hex2Img applied to embedded
 * strings, one per side.
 */
using System.Drawing;

namespace DRASALIA.Tags
{
	public class TagChartPriceAlertAppearance : Tag
	{
		public int LineLength;
		public int MinLineLength;
		public int FileWidth;
		public int BarHeight;
		public int ButtonSize;
		
		// Buttons background
		public object CancelButton;

		public object PropertiesButton;
		/// <summary>
		/// Evaluated once at type initialization, and the one resulting object is shared by every
		/// reader of this field.
		/// </summary>
		public static readonly object DefPropertiesButtonAtLeft = TagGeneralBarAppearance.Hex2Img(
				"iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAAadEVYdFNvZnR3YXJlAFBhaW50Lk5FVCB2My41LjEwMPRyoQAAAfxJREFUOE+lkm9IE3EYx08G+iroTQhhICzEP28Ke6VgouQLYRDIhDLojTBHrBIZNhszDcQUX4gynMoSI8xppqQhC/9sNeZcGznZdDfOnFPiagP/DUWUb/d7XgyMBakHH7539zzfzx3HcdKBC8KhUZmnOicKEpzs/8LR7taZYB19Ra6aBIfbEVhMrWeCdXR3sx+RIB79gW+fLRCW5hMsWIdpcXrIiJB35tSM7bKOVpGlIcGOGIJregi/I74Erc9UeNv9EvaJARhbtKdmbJd1asvlT0kQ2wzAMfkGfrcVg51NlG06Nb5+HCTY+crCc8y+y6Nku6yjKcusI4EY9mH+gxkbvCtBh0ED63AP+tsb8OLJPfjtCuxFpYdIaRs3UUddeq2eBFuCBzOjffDYxhO4Z9/D0vsK5g699B1UEDwqHMdHpKyGbUxDnerbVxtIEA660Nem+wf1mHp9A7GNdiiVSkTXm+k6HHTiYWG6gQSR0CLWAo6kBBY7EXBUYmdTT3/ez9UaLM2Vg/caUXHzcgsJSuSpXckovZ7a1WOQLfPeqoOV5TJMTWrh+14M95eCA3b/TlbaYxIUZcq4v3lQLOM+mVMK7GNXnOvBEgj+fHoDloL/Fmyjl5xsnlRwv0jGTZhSGP28Sy6KoRyIfDbiMR0lI+jMENmcBBck6c3/hMMfsHI5/eeVy+8AAAAASUVORK5CYII=");

		public static readonly object DefPropertiesButtonAtRight = TagGeneralBarAppearance.Hex2Img(
				"iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABh0RVh0U29mdHdhcmUAcGFpbnQubmV0IDQuMC41ZYUyZQAAAdxJREFUOE9jAIL/FGKG//Wh2ukkYl8UA359eko0/vvl1f+aYK1MFANWzewgGv/48Ph/ZYBGNooBdy8egOMTu1aCFe5YPu3/7XN7UeTO7F71/+ub+/9LfdVyUQx4/fgSHHdUpP9fOqX5/6GNC/5PaytFkTu5Y/n/jy9v/y/0Ui5AMeDq6V3/F01sBNNdlZn/j2xeBMYg9vUT1f/3rdAG00e3LP7/9sm1/7luCsUoBjy6dRKOe+ty/+9aOeP/nO6q/w35kf+vHvL9//nNYjB9cMPM/y8fXvqf6SxbjmLA2YMb4Pj0vrX/V83q/D+vtwYYDun/755N///n62ognfL/4Lrc/0/vnv2fYi9VhWLA7K5KLLj8/9b5Bv/fPur+Hxoa+v/NgyYw/+HN4//jrcXrUAy4d+0oBr52auL/a0fD/n98UgNW+PxGxv+L+73+3zo37X+woUAbigFOymyTkbGzCtvkGXXMl2+di/5+/bLb/61bSv9fuuDw//Rhq+8gcVc19jwUA+wUmBlgOMaBmWHbPEarQ+tEjz+46fT/7lVjsEIQffeqyf+Da3iPg+SxGhBlx8ywcSYjCM+5dVL55cvbmv9f3tL4//VtJZgG4ZvHZV6C5FEMoBBjFSQSM/wHAJ1mEHi6kqPRAAAAAElFTkSuQmCC");

		public object WaitingBackground;
		public object ActivatedBackground;
		public object CanceledBackground;

		public System.Drawing.Font Font;

		// Border/Outline color
		public Pen Outline;

		// Icon and line colors
		public Pen WaitingLine;
		/// <summary>
		/// Pens.Blue is a stock system pen that cannot be modified, so a caller that wants a
		/// changed version must Clone it first.
		/// </summary>
		public static Pen DefaultWaitingLine = Pens.Blue;

		public Pen ActivatedLine;
		/// <summary>
		/// Set once from GetBrighterPen when the class loads: the line of an alert that has fired.
		/// </summary>
		public static Pen DefaultActivatedLine = GetBrighterPen();

		public Pen CanceledLine;
		/// <summary>
		/// Like the waiting default, this is a stock pen shared across the process rather than a
		/// new Pen.
		/// </summary>
		public static Pen DefaultCancelLine = Pens.Red;

		public Pen IndicatorWaitingLine;
		/// <summary>
		/// DashPattern {8, 4} at width 1 gives 8-pixel dashes with 4-pixel gaps.
		/// </summary>
		public static Pen DefaultIndicatorWaitingLine = new Pen(Brushes.Blue, 1)
		{
			DashPattern = new float[] { 8, 4 }
		};

		public Pen IndicatorActivatedLine;
		/// <summary>
		/// The four-entry pattern draws a dash-dot, 8 on, 4 off, 3 on, 4 off, repeating every 19
		/// pixels at width 1.
		/// </summary>
		public static Pen DefaultIndicatorActivatedLine = new Pen(Color.LightBlue, 1)
		{
			DashPattern = new float[] { 8, 4, 3, 4 }
		};
		
		public Pen IndicatorCanceledLine;
		public static Pen DefaultIndicatorCancelLine = new Pen(Brushes.Red, 1)
		{
			DashPattern = new float[] { 8, 4 }
		};

		public Pen PriceMarkerLine;

		public Brush LongOrderText;
		public Brush WaitingText;
		public Brush ActivatedText;
		public Brush CanceledText;
		public Brush PriceMarkerText;
		public Brush PriceMarkerBackground;

		/// <summary>
		/// Created after the static pens above, because static fields initialize in declaration
		/// order.
		/// </summary>
		public static TagChartPriceAlertAppearance Default = new TagChartPriceAlertAppearance();

		/// <summary>
		/// The waiting line's colour made brighter, at its width (DefaultWaitingLine is set before this runs).
		/// </summary>
		private static Pen GetBrighterPen()
		{
			// Builds a new Pen rather than altering the stock Pens.Blue, since changing a system
			// pen would throw.
			return new Pen(System.Windows.Forms.ControlPaint.Light(DefaultWaitingLine.Color), DefaultWaitingLine.Width);
		}
	}
}
