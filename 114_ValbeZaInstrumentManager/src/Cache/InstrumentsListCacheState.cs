using System.Collections.Generic;
using ProtoBuf;

namespace ValbeZa.InstrumentManager.Cache
{
    /// <summary>
    /// Zwischenspeicherung von Instrumentenliste Objekten
    ///
    /// Datum:      29.12.2012
    /// Status:     Done
    /// 
    /// </summary>
    [ProtoContract]
    internal class InstrumentsListCacheState
    {
        #region Properties

        /// <summary>
        /// ID of list
        /// </summary>
        [ProtoMember(1)]
        public int Id { get; set; }

        /// <summary>
        /// Name of list
        /// </summary>
        [ProtoMember(2)]
        public string Name { get; set; }

        /// <summary>
        /// Category name
        /// </summary>
        [ProtoMember(3)]
        public string CategoryName { get; set; }

        /// <summary>
        /// List with instrument ids
        /// </summary>
        [ProtoMember(4)]
        public List<int> InstrumentIds { get; set; }

        #endregion
    }
}
