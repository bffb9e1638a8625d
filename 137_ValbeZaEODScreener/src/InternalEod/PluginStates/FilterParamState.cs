/*
 * Mutable state for one filter parameter: its name, an optional min, max and step, and an array of
 * ranges. The nullable float members stay null until they are set, so an absent bound can be told
 * apart from zero.
 */
using System.Runtime.CompilerServices;
namespace ValbeZa.EODScreener.InternalEod.PluginStates;

public class FilterParamState
{
	private string name;

	/// <summary>
	/// A null value means no lower bound was stored. This is distinct from 0.
	/// </summary>
	private float? min;

	private float? max;

	/// <summary>
	/// Nullable like min and max, and no check relates it to those bounds.
	/// </summary>
	private float? step;

	private FilterParamRangeState[] ranges;

	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			name = value;
		}
	}

	public float? Min
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return min;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			min = value;
		}
	}

	public float? Max
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return max;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			max = value;
		}
	}

	public float? Step
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return step;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			step = value;
		}
	}

	/// <summary>
	/// The array is stored and returned by reference, not copied, so any change to its elements is
	/// visible to every holder.
	/// </summary>
	public FilterParamRangeState[] Ranges
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ranges;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			ranges = value;
		}
	}
}
