/*
 * Byte-sized price sources, numbered from Open (0) to Custom (8).
 */
using System.Runtime.Versioning;
namespace ValbeZa.API
{
    public enum PriceType : byte
	{
		Open, High, Low, Close, Volume, Median, Typical, Weighted, Custom
	}
}
