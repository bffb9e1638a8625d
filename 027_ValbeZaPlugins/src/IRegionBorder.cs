/*
 * A sequence of Count border points, each read by index as a Y value and a time.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface IRegionBorder
	{
		int Count { get; }
		double GetY(int index);
		DateTime GetDT(int index);
	}
}
