/*
 * An indicator that names its lower, middle and upper series by index and colors the areas between
 * each pair of bands with one transparency. The indexes are hidden from XML serialization and
 * property grids.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ValbeZa.Plugins
{
	public interface IRegionIndicator : IIndicator
	{
		[XmlIgnore]
		[Browsable(false)]
		int LowerIndex { get; }

		[XmlIgnore]
		[Browsable(false)]
		int MiddleIndex { get; }

		[XmlIgnore]
		[Browsable(false)]
		int UpperIndex { get; }

		Color LowerMiddleBandsColor { get; }

		Color UpperMiddleBandsColor { get; }

		Color UpperLowerBandsColor { get; }

		int Transparency { get; }
	}
}
