namespace ValbeZa.Internal.Eod.DataProcessing
{
	/// <summary>
	/// Tells how many of a request's rows have been downloaded, of the total the server counts.
	/// </summary>
	public delegate void RequestProgressChanged(Request request, int rowsDownloaded, int rowsTotal);
}
