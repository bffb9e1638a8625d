namespace ValbeZa.Plugins
{
    /// <summary>
    /// Values 1 to 12; Unknown is 11, not last, because CancelRejected was placed after it.
    /// </summary>
    public enum OrderState : byte
    {
        Accepted = 1,
        Working = 2,
        Cancelled = 3,
        PendingCancel = 4,
        Filled = 5,
        PartFilled = 6,
        PendingSubmit = 7,
        PendingReplace = 8,
        Rejected = 9,
        ReplaceRejected = 10,
		Unknown = 11,
		CancelRejected = 12
    }
}
