namespace ValbeZa.SqliteHistory
{
    /// <summary>
    /// Error codes a history callback gets in place of its request id; all are negative, so a
    /// caller tells an error from a reply by the sign.
    /// </summary>
    public enum ErrorCode
    {
        NO_DATA = -1,
        NO_DATAFEED = -2,
        CANCELLED = -3,
        DATAFEED_ERROR = -4,
        NOT_SUPPORTED = -5
    }
}
