/*
 * Imports an XML export of instrument data into the local database through the SqlCeXmlImporter
 * hooks: every table is imported, none is cleared, and rows are keyed on Id for Currencies and on
 * InstrumentId elsewhere. Before each row is written, PerformAction4Parameters rewrites ids so the
 * export fits local data. Currencies are matched by name, instruments already present by name are
 * skipped, and historical rows are pointed at the local instrument. Two hashtables carry these id
 * maps between tables, so Currencies must be processed before Instruments, and Instruments before
 * InstrumentHistorical. Progress and errors go through the core dispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Helper.DatabaseExportImport;
using ValbeZa.Plugins;
using ValbeZa.SupportingClasses;

namespace ValbeZa.InstrumentManager
{
    internal class DbImportProvider : SqlCeXmlImporter
    {
        private readonly ICore _core;
        private readonly Control _parent;
        private readonly IProgressService _progressService;
        /// <summary>
        /// Name of the table being imported, set by ReportProgress. The after-insert and
        /// after-update hooks repeat it to the progress service and do nothing while it is empty.
        /// </summary>
        private string _title;
        /// <summary>
        /// Maps an exported instrument id to the instrument found locally by name. It is filled for
        /// rows skipped as already present and read for InstrumentHistorical rows.
        /// </summary>
        private readonly Hashtable _instrumentsHashtable;
        /// <summary>
        /// Maps an exported currency id to its local id, with an identity entry for currencies new
        /// to this database; Instruments rows whose currency has no entry are refused.
        /// </summary>
        private readonly Hashtable _currenciesHashtable;
        private IDbCommand _insertInstrumentHistoricalCommand;
        private IDbCommand _insertInstrumentCommand;

        public DbImportProvider(ICore core, Control parent, IProgressService progressService)
        {
            _core = core;
            _parent = parent;
            _progressService = progressService;
            _currenciesHashtable = new Hashtable();
            _instrumentsHashtable = new Hashtable();
        }

        protected override string ConnectionString
        {
            get { return DatabaseSettings.GetDatabaseConnectionString(); }
        }

        protected override bool DoCheckDbVersion(int xmlDbVersion)
        {
            // Exports whose version number is below 3090 are refused, with a message box raised
            // through the dispatcher.
            if (xmlDbVersion < 3090)
            {
                _core.Dispatcher.Invoke(LogLevel.Error, s => _core.MessageService.ShowMessageBox(
                    "Trying to import an outdated instrument export. To my best knowledge this version doesn't support instrument export<=3.8.61.",
                    "Invalid export", s), this);
                return false;
            }

            return true;
        }

        protected override bool IsImportTable(string tableName)
        {
            return true;
        }

        protected override bool IsClearTableBeforeImport(string tableName)
        {
            // Existing rows are kept, so an import merges into the local data.
            return false;
        }

        protected override IEnumerable<string> GetKeyFields(string tableName)
        {
            switch (tableName)
            {
                case "Currencies":
                    return new[] { "Id" };
            }

            return new[] { "InstrumentId" };
        }

        protected override IEnumerable<string> GetExcludeFields(string tableName)
        {
            return new string[] { };
        }

        protected override void ReportProgress(string currentTable)
        {
            _title = currentTable;
            _core.Dispatcher.Invoke(LogLevel.Error, s => _progressService.SetScanInitProgress(_title, true), this);
        }

        protected override void OnFinish()
        {
            _core.Dispatcher.Invoke(LogLevel.Error, s => _progressService.SetScanInitProgress("", false), this);
        }

        protected override void PerformAfterInsertCommand(string tableName, IDbCommand insertCommand)
        {
            if (!string.IsNullOrEmpty(_title))
            {
            _core.Dispatcher.Invoke(LogLevel.Error, s => _progressService.SetScanInitProgress(_title), this);
            }
        }

        protected override void PerformAfterUpdateAction(string tableName, IDbCommand updateCommand)
        {
            if (!string.IsNullOrEmpty(_title))
            {
                _core.Dispatcher.Invoke(LogLevel.Error, s => _progressService.SetScanInitProgress(_title), this);
            }
        }

        /// <summary>
        /// Runs for each row before it is written and may rewrite its parameters; true lets the row
        /// through and false skips it. A table not named here passes unchanged.
        /// </summary>
        protected override bool PerformAction4Parameters(string tableName, IDataParameterCollection parameters)
        {
            // fix Id
            if (tableName.Equals("Currencies"))
            {
                var idParameter = (IDbDataParameter)parameters["@Id"];
                // The exported id must arrive as a long, since it is unboxed directly.
                var originalId = (long)idParameter.Value;
                var originalName = parameters.OfType<IDbDataParameter>().First(o => o.ParameterName == "@Name").Value.ToString(); 

                IValbeZaCache currenciesByNameCache = _core.CacheProvider.GetCache("ValbeZa.Model.Currency", Guid.Parse("{3542E32C-8F92-4409-EEEE-6793E9FA3125}"));

                dynamic currency = currenciesByNameCache.Value(new Tuple<string>(originalName));
                if (currency != null)
                {
                    // Example: the export holds EUR with id 7 and the local EUR has id 3. The map
                    // gets 7 to 3, the row goes on with id 3, and instruments pointing at 7 are
                    // moved to 3.
                    long currencyId = (currency.Id);

                    // Same id locally and in the export: nothing to remap, row skipped. The
                    // currency is still added to the map so instruments using it are accepted.
                    if (originalId == currencyId)
                    {
                        _currenciesHashtable[originalId] = currencyId;
                        return false;
                    }

                    // prepare to fix instruments
                    _currenciesHashtable[originalId] = currencyId;

                    // fix parameters
                    idParameter.Value = currencyId;
                }
                else
                {
                    // new currency is inserted with its exported id
                    _currenciesHashtable[originalId] = originalId;
                }
            }

            if (tableName.Equals("Instruments"))
            {
                var idParameter = (IDbDataParameter)parameters["@Id"];
                int maxLength = idParameter.Size;
                var idValue = idParameter.Value.ToString();
                // The lookup name is the id cut to the parameter's declared size, so with Size 10,
                // ABCDEFGHIJKL becomes ABCDEFGHIJ.
                var instrumentName = idValue.Substring(0, Math.Min(maxLength, idValue.Length));
                var instrumentId = _core.Instruments.GetInstrumentByName(instrumentName);
                // Null means the instrument is not in this database, so its row is inserted once
                // its currency and datafeed are fixed.
                if (instrumentId == null)
                {
                    // fix the currency Id
                    dynamic currencyParameter = parameters.OfType<IDbDataParameter>().First(o => o.ParameterName == "@CurrencyId");

                    long currencyId;
                    if (currencyParameter.Value == null || !(_currenciesHashtable.ContainsKey(currencyParameter.Value)))
                    {
                        // The row is read before dispatching so the logged message can name its
                        // symbol and currency; the instrument is then skipped.
                        var row = GetRow(tableName, parameters);

                        // currency not found                        
                        _core.Dispatcher.Invoke(LogLevel.Error, s =>
                                    {
                                        var colSymbol = row["Symbol"];
                                        var colCurrency = row["Currency"];
                                        var msg = string.Format("Instrument {0} referenced to currency {1} which is not existing in your database.", colSymbol, colCurrency);
                                        _core.MessageService.LogMessageBox(LogLevel.Error, msg);                                    
                                    }, this);
                        return false;
                    }
                    currencyId = (long)_currenciesHashtable[currencyParameter.Value];
                    currencyParameter.Value = currencyId;

                    // when no data feed connection is set, use the server light connection
                    dynamic dataFeedParameter = parameters.OfType<IDbDataParameter>().First(o => o.ParameterName == "@DataFeedConnectionId");
                    // The fallback is the first datafeed connection whose type has that full name;
                    // if there is none, the value stays empty.
                    if (string.IsNullOrWhiteSpace(dataFeedParameter.Value))
                    {
                        var feedConnection = _core.DataFeedConnections.FirstOrDefault(p => p.DataFeedType.FullName == "ValbeZa.API.NinjnorneTixServerLightDfConnection");
                        if (feedConnection != null)
                        {
                            dataFeedParameter.Value = feedConnection.Id;
                        }
                    }

                    return true;
                }

                // An instrument already present is not imported again. Its exported id is
                // remembered so that its historical rows attach to the local one.
                _instrumentsHashtable[idParameter.Value] = instrumentId;
                return false;
            }
            
            if (tableName.Equals("InstrumentHistorical"))
            {
                dynamic dParameter = parameters["@InstrumentId"];
                // Ids without an entry are left as exported, which matches instruments inserted
                // above under their exported id.
                if (_instrumentsHashtable.ContainsKey(dParameter.Value))
                {
                    dParameter.Value = _instrumentsHashtable[dParameter.Value];
                }

                return true;
            }


            return true;
        }
    }
}
