using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// This class holds the information while a datafeed request is processed
    /// </summary>
    public class DatafeedRequestInfo
    {
        #region Instance members
        /// <summary>
        /// Gets or sets the request id
        /// </summary>
        public int RequestId { get; set; }

        /// <summary>
        /// Gets or sets the user info
        /// </summary>
        public object UserInfo { get; set; }
        #endregion
    }

    #region Datafeed history request info

    /// <summary>
    /// A class that holds the information about a history request
    /// </summary>
    public class DatafeedHistoryRequestInfo : DatafeedRequestInfo
    {
        #region Instance members

        /// <summary>
        /// Gets or sets the datafeed history request
        /// </summary>
        public DatafeedHistoryRequest Request { get; set; }

        /// <summary>
        /// Gets or sets the callback that gets called when the request is executed
        /// </summary>
        public DatafeedHistoryBarsCallback Callback { get; set; }
        #endregion
    }
    #endregion

    #region Datafeed ticks request info
    /// <summary>
    /// A class that holds the information about the ticks history request.
    /// </summary>
    public class DatafeedTicksRequestInfo : DatafeedRequestInfo
    {
        #region Instance members
        /// <summary>
        /// Gets or sets the instrument of the request
        /// </summary>
        public IInstrument Instrument { get; set; }

        /// <summary>
        /// Gets or sets the start date of the requested history.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the requested history.
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the callback that gets called when the request is executed.
        /// </summary>
        public DatafeedHistoryTicksCallback Callback { get; set; }
        #endregion
    }
    #endregion
}
