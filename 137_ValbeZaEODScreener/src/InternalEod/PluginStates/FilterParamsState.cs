/*
 * Wraps the array of per-parameter states. States is null until it is assigned, and the array is
 * shared by reference.
 */
using System.Runtime.CompilerServices;
namespace ValbeZa.EODScreener.InternalEod.PluginStates;

public class FilterParamsState
{
	private FilterParamState[] states;

	public FilterParamState[] States
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return states;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			states = value;
		}
	}
}
