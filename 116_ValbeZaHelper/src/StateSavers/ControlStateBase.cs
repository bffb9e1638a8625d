/*
 * Gives derived state classes static helpers that write a Point or Size as two integers joined by
 * ", " and parse that text back.
 */
using System;
using System.Drawing;
using System.Xml;

namespace ValbeZa.Helper.StateSavers
{
	public abstract class ControlStateBase        
	{
		#region Protected Methods.

		protected static string ColorToString(Point point)
		{
			return string.Format("{0}, {1}", point.X, point.Y);
		}

		protected static Point ColorFromString(string pointStr)
		{
			// Splitting on commas and spaces with empties removed turns "10, 20" into two items;
			// fewer throws, extras are ignored.
			String[] floats = pointStr.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			return new Point(XmlConvert.ToInt32(floats[0]), XmlConvert.ToInt32(floats[1]));
		}

		protected static string SizeToString(Size size)
		{
			return String.Format("{0}, {1}", size.Width, size.Height);                     		
		}

		protected static Size SizeFromString(string sizeStr)
		{
		    String[] floats = sizeStr.Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);
		    return new Size(XmlConvert.ToInt32(floats[0]), XmlConvert.ToInt32(floats[1]));
		}

		#endregion

		protected ControlStateBase()
		{
		}
	}
}
