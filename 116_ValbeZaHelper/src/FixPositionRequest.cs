#region Using Declarations

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// Class FixPositionRequest
    /// </summary>
    public class FixPositionRequest
    {
        /// <summary>
        /// The id
        /// </summary>
        public readonly string Id;

        /// <summary>
        /// Gets the total num positions request.
        /// </summary>
        /// <value>The total num positions request.</value>
        public int TotalNumPosReports;

        /// <summary>
        /// Gets the received reports count.
        /// </summary>
        /// <value>The received reports count.</value>
        public int ReceivedReportsCount;

        /// <summary>
        /// Gets a value indicating whether this instance is compleated.
        /// </summary>
        /// <value><c>true</c> if this instance is compleated; otherwise, <c>false</c>.</value>
        public bool IsCompleated => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixPositionRequest"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public FixPositionRequest(string id)
        {
            // Id is readonly, so only this constructor can set it. TotalNumPosReports and
            // ReceivedReportsCount start at zero and are left for callers to update.
            Id = id;
        }
    }
}
