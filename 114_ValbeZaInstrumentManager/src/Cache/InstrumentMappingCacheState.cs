using System;
using ProtoBuf;

namespace ValbeZa.InstrumentManager.Cache
{
    /// <summary>
    /// Zwischenspeicherung von InstrumentMapping Objekten
    ///
    /// Datum:      14.04.2012
    /// Status:     Done
    /// 
    /// </summary>
    [ProtoContract]
    internal class InstrumentMappingCacheState
    {
        #region Properties

        /// <summary>
        /// ID des verknüpften Datafeed
        /// </summary>
        [ProtoMember(1)]
        public Guid DatafeedId { get; set; }

        /// <summary>
        /// SYmbol des Instrumentes
        /// </summary>
        [ProtoMember(2)]
        public string Symbol { get; set; }

        /// <summary>
        /// Margin des Instrumentes
        /// </summary>
        [ProtoMember(3)]
        public double Margin { get; set; }

        /// <summary>
        /// Stopdistance
        /// </summary>
        [ProtoMember(4)]
        public int StopDistance { get; set; }

        /// <summary>
        /// Mindestmenge
        /// </summary>
        [ProtoMember(5)]
        public int MinQuantity { get; set; }

        /// <summary>
        /// Maximale Menge
        /// </summary>
        [ProtoMember(6)]
        public int MaxQuantity { get; set; }

        /// <summary>
        /// Schrittgröße für Mengenveränderung
        /// </summary>
        [ProtoMember(7)]
        public int MinStepQuantity { get; set; }

        /// <summary>
        /// Z.B. Mini-Contracts = 10
        /// </summary>
        [ProtoMember(8)]
        public int QuantityDivider { get; set; }

        /// <summary>
        /// Preismulitplikator
        /// </summary>
        [ProtoMember(9)]
        public double PriceMultiplier { get; set; }

        /// <summary>
        /// Wert eines Punktes
        /// </summary>
        [ProtoMember(10)]
        public double PointValue { get; set; }

        /// <summary>
        /// Freie Daten
        /// </summary>
        [ProtoMember(11)]
        public string AddtData { get; set; }

        /// <summary>
        /// Gebühren String
        /// </summary>
        [ProtoMember(12)]
        public string Commission { get; set; }

        /// <summary>
        /// Ticksize
        /// </summary>
        [ProtoMember(13)]
        public double TickSize { get; set; }

        /// <summary>
        /// Ist aktiv
        /// </summary>
        [ProtoMember(14, IsRequired = true)]
        public bool IsActive { get; set; } = true;

        #endregion
    }
}
