namespace ValbeZa.Helper.Pipelines
{
    /// <summary>
    /// Completing and Cancelling are transitional states that come before Completed and Cancelled.
    /// </summary>
    public enum PipelineItemState
    {
        /// <summary>
        /// Item is waiting.
        /// </summary>
        Pending,
        /// <summary>
        /// Item is processing.
        /// </summary>
        Processing,
        /// <summary>
        /// The completing process of the item is processing.
        /// </summary>
        Completing,
        /// <summary>
        /// Item is completed.
        /// </summary>
        Completed,
        /// <summary>
        /// The cancelling process of the item is processing.
        /// </summary>
        Cancelling,
        /// <summary>
        /// Item is cancelled.
        /// </summary>
        Cancelled
    }
}
