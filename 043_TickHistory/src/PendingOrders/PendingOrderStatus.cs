namespace PendingOrders;

/// <summary>Where a pending order stands between its request and the server's answer.</summary>
internal enum PendingOrderStatus
{
	Created,
	Sent,
	Accepted,
	Rejected
}
