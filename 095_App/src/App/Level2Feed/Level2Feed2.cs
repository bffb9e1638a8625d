/*
 * Exposes bid and ask lists of level-2 datafeed updates through two getters; both return null
 * rather than a list, so callers must expect null.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using ValbeZa.Plugins;
namespace App.Level2Feed
{
internal class Level2Feed2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public List<DatafeedLevel2Update> GetBids()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public List<DatafeedLevel2Update> GetAsks()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Level2Feed2()
	{
	}
}
}
