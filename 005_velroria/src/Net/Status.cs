namespace velroria.Net
{
	/// <summary>
	/// States of a feed connection and of its connectors. A connector that is created, disabled or
	/// disconnected is in the one idle state from which it may connect.
	/// </summary>
	public enum Status
	{
		Disconnected = 0,
		Created = Disconnected,
		Disabled = Disconnected,
		Connecting,
		Connected,
		Disconnecting,
		Retrying,
		Error
	}
}
