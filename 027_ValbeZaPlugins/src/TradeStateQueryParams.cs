using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Building blocks for a trade-state query. The lists are not created here, so the caller has
    /// to set each one that the query builder reads. Parameters are matched to the filters by
    /// order, so the two lists must stay in step.
    /// </summary>
    public class TradeStateQueryParams
    {
        /// <summary>
        /// List of full join SQL statements. Will be left empty most times.
        /// </summary>
        public List<string> Joins { get; set; }
        /// <summary>
        /// List of database table fields to add to the QUERY. Acts as the SELECT CLAUSE.
        /// </summary>
        public List<string> Fields { get; set; }
        /// <summary>
        /// List of SQL filters BEFORE adding the parameter. Acts as the WHERE CLAUSE.
        /// </summary>
        public List<string> Filters { get; set; }
        /// <summary>
        /// Parameters added for the filters in sequence. Do NOT include '@' in the name.
        /// </summary>
        public List<Tuple<string, object>> Parameters { get; set; }
        /// <summary>
        /// Handles the result of the query.
        /// </summary>
        public Action<TradeWithStates, IDataRecord, int, int> Handler { get; set; }

        /// <summary>
        /// Which trade states the journal's query returns: "reals" (trades of the accounts) or
        /// "realsandfakes" (also the manually made ones).
        /// </summary>
        public string Filter { get; set; }
        /// <summary>
        /// The journal's query returns the trade states whose DateFieldName (EntryTime or ExitTime;
        /// EntryTime when null) lies between TimeFrom and TimeTo.
        /// </summary>
        public DateTime TimeFrom { get; set; }
        public DateTime TimeTo { get; set; }
        public string DateFieldName { get; set; }
    }
}
