namespace ValbeZa.EODScreener.FV.DataProcessing
{
    /// <summary>
    /// Receives the raw rows of every page of an export, as text, before they are merged per ticker.
    /// </summary>
    internal delegate void RequestDataHandler(string[][] rows);

    /// <summary>
    /// Reports how many rows of an export have come so far.
    /// </summary>
    internal delegate void RequestProgressChanged(int rowsDownloaded, int rowsTotal);
}
