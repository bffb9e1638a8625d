namespace ValbeZa.Plugins
{
    /// <summary>
    /// Values 1 to 17; Unknown is 11, not last, because CancelRejected was placed after it. Proposal
    /// to StopLimit are the states of the ValmeTor order wrappers before and while they work.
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
		CancelRejected = 12,
		Proposal = 13,
		Created = 14,
		Limit = 15,
		Stop = 16,
		StopLimit = 17
    }
}
