/*
 * Describes one recorded replay: its Id, name, state, recorded time range, database name, replay
 * start and speed, comment, and whether ask/bid data exists. Identity is by Id only, because
 * Equals and GetHashCode use nothing else, so two instances with the same Id match as equal and as
 * hash keys. Instruments are not stored on the item; they are looked up from DbName on every read.
 * FillRow in the manager panel reads these values to decide what each grid row shows and allows.
 */
using System;
using ValbeZa.Plugins;
using System.Collections.Generic;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal partial class ReplayDataItem : IReplayDataItem
    {
        #region Constructors


        public ReplayDataItem(ReplayDataManager dataManager)
        {
            this.dataManager = dataManager;
        }

        #endregion

        #region Instance Fields

        private readonly ReplayDataManager dataManager;
        private Guid id;
        private string name;
        private ReplayDataState state;
        private DateTime timeFrom;
        private DateTime timeTo;
        private string dbName;
        private DateTime replayStart;
        private int replaySpeed;
        private string comment;
        /// <summary>
        /// Defaults to false, and FillRow keeps Play read-only and shows the clear Stop icon while
        /// it is false.
        /// </summary>
        private bool isAskBidExists=false;

        #endregion

        #region Instance Properties

        public Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public ReplayDataState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        public DateTime TimeFrom
        {
            get
            {
                return timeFrom;
            }
            set
            {
                timeFrom = value;
            }
        }

        public DateTime TimeTo
        {
            get
            {
                return timeTo;
            }
            set
            {
                timeTo = value;
            }
        }

        public string DbName
        {
            get
            {
                return dbName;
            }
            set
            {
                dbName = value;
            }
        }

        public DateTime ReplayStart
        {
            get
            {
                return replayStart;
            }
            set
            {
                replayStart = value;
            }
        }

        public int ReplaySpeed
        {
            get
            {
                return replaySpeed;
            }
            set
            {
                replaySpeed = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        public IEnumerable<Instrument> Instruments
        {
            get
            {
                // Calls ReplayDataManager.GetInstrumentsByReplayStorage with DbName on each
                // access, so the result reflects the storage at that moment and is not cached.
                return ReplayDataManager.GetInstrumentsByReplayStorage(DbName);
            }
        }

        /// <summary>
        /// Gets/sets if ask and bid data columns exist for the ReplayItem
        /// </summary>
        /// <remarks>
        /// If ask-bid data is avaialble, OMT bar building is not required as consisten 1min data is availbale
        /// </remarks>
        public bool AskBidExists
        {
            get
            {
                return isAskBidExists;
            }
            set
            {
                isAskBidExists = value;
            }
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// The item's database file.
        /// </summary>
        public string GetDbFileName()
        {
            // Returns DbName exactly as stored.
            return DbName;
        }

        public override bool Equals(object obj)
        {
            // Only another ReplayDataItem with the same id is equal. Null or a different
            // IReplayDataItem type gives false.
            return obj is ReplayDataItem ? id == ((ReplayDataItem)obj).id : false;
        }

        public override int GetHashCode()
        {
            // Hashes id alone so that it stays consistent with Equals.
            return id.GetHashCode();
        }

        public override string ToString()
        {
            // Shows the Name, which is null until it is set.
            return Name;
        }

        #endregion
    }
}
