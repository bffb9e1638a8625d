using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// A recording whose one-second bars are cached in its database.
    /// </summary>
    internal interface CSFRecordingProvider
    {
        /// <summary>The recording's instruments, by their ids in its database.</summary>
        SynchRecordCollection Instruments { get; }
    }

    /// <summary>
    /// The internal ids of a recording's instruments whose cached bars are kept in step.
    /// </summary>
    internal sealed class SynchRecordCollection : List<int>
    {
        public SynchRecordCollection(IEnumerable<int> instrumentIds)
            : base(instrumentIds)
        {
        }
    }

    /// <summary>
    /// Keeps the one-second bar cache of the recordings' databases.
    /// </summary>
    internal static class RecordDataSynchronizer
    {
        /// <summary>
        /// Deletes the cached bars of the instruments from lastBar on in the database file.
        /// </summary>
        public static void KillBars(List<SynchRecordCollection> instruments, DateTime lastBar, string fileName)
        {
            using (var connection = new SqlCeConnection(ReplayDataManagerSaver.CreateDbConnectionStringForWrite(fileName)))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "DELETE FROM OneSecBars WHERE Instrument_Id = @Instrument_Id AND Date >= @Date";
                    command.Parameters.Add(TableConstants.ONE_SEC_BAR.Instrument_Id, SqlDbType.Int);
                    command.Parameters.Add(TableConstants.ONE_SEC_BAR.Date, SqlDbType.DateTime).Value = lastBar;
                    foreach (var id in instruments.Where(c => c != null).SelectMany(c => c).Distinct())
                    {
                        command.Parameters[TableConstants.ONE_SEC_BAR.Instrument_Id].Value = id;
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The connected accounts' views: a bar cache change makes them ask their data again.
    /// </summary>
    internal static class AccountsForm
    {
        public static void RefreshForm()
        {
            ValbeZa.Plugins.Core.Instance?.RealtimeManager?.ReloadConnected();
        }
    }

    internal partial class ReplayDataItem : CSFRecordingProvider
    {
        SynchRecordCollection CSFRecordingProvider.Instruments
        {
            get { return new SynchRecordCollection(dataManager.GetInstrumentIds(this).Keys); }
        }
    }
}
