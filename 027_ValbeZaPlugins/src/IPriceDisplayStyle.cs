/*
 * Formats a price as text from tick size and digits, optionally within a min and max range;
 * instances are cloneable.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface IPriceDisplayStyle : ICloneable<IPriceDisplayStyle>
	{
		string FormatPrice(double price, double tickSize, int digits);
		string FormatPrice(double price, double min, double max, double tickSize, int digits);
	}
}
