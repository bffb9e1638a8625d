/*
 * Tracks one pending trading order by pairing its string id with the ITradingOrder object and a
 * PendingOrderStatus value. The three properties are unchecked get/set wrappers over private
 * fields, so the id, the order and the status may be null or disagree until callers set them
 * consistently.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace PendingOrders;

internal partial class PendingOrderState
{
	private string orderId;

	private ITradingOrder order;

	private PendingOrderStatus status;

	public string OrderId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.orderId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.orderId = value;
		}
	}

	public ITradingOrder Order
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.order;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.order = value;
		}
	}

	public PendingOrderStatus Status
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.status;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.status = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PendingOrderState()
	{
	}
}
