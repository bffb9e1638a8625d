/*
 * Mutable holder for one range of a saved filter parameter, made up of a start, an end and a
 * count. It can be created empty and filled through the setters, or built in one step with all
 * three values.
 */
using System.Runtime.CompilerServices;
namespace ValbeZa.EODScreener.InternalEod.PluginStates;

public class FilterParamRangeState
{
	/// <summary>
	/// Nothing here ties start to end, so start may exceed end.
	/// </summary>
	private double start;

	private double end;

	/// <summary>
	/// Count is not checked, so it can be zero or negative.
	/// </summary>
	private int count;

	public double Start
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return start;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			start = value;
		}
	}

	public double End
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return end;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			end = value;
		}
	}

	public int Count
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			count = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FilterParamRangeState()
	{
	}

	/// <summary>
	/// Assigns through the properties rather than the fields, so any logic placed in the setters
	/// also runs on this path.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public FilterParamRangeState(double start, double end, int count)
	{
		Start = start;
		End = end;
		Count = count;
	}
}
