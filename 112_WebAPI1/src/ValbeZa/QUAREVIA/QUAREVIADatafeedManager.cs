/*
 * Registers the QUAREVIA plugin with the host as both broker and data provider, identified by a
 * fixed Guid set in the static constructor. It creates a QUAREVIADatafeed for each account
 * connection and supplies the connect-parameters control. It also lists contract options by
 * finding a datafeed by name and turning its option metadata into ContractOption entries. A lazily
 * created Uris map is kept per manager.
 */
using ValbeZa.QUAREVIA.Properties;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace ValbeZa.QUAREVIA {
    public class QUAREVIADatafeedManager : AggregatedDatafeedManagerBase, IContractOptionsProvider {
        internal static readonly System.Guid DatafeedId;
        private Dictionary<String, String> uris;

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection) {
            System.Guid dataGuid;
            System.Collections.IList list = accountConnection.GetCustomProperties(QUAREVIADatafeedManager.DatafeedId);
            // The first custom property stored under DatafeedId is parsed as a Guid. A missing
            // list, an empty list or unparsable text all fall back to Guid.Empty, and the datafeed
            // is still created.
            if (list == null || list.Count <= 0 || !System.Guid.TryParse(list[0].ToString(), out dataGuid)) {
                dataGuid = System.Guid.Empty;
            }
            return new QUAREVIADatafeed(dataGuid, accountConnection, this);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl() {
            return new QUAREVIAConnectParamsControl();
        }

        public override Boolean IsBroker {
            get {
                return true;
            }
        }

        public override Boolean IsDatafeedProvider {
            get {
                return true;
            }
        }

        public override System.Guid Id {
            get {
                return DatafeedId;
            }
        }

        public override String Name {
            get {
                return Resources.Name;
            }
        }

        public override String Description {
            get {
                return Resources.Description;
            }
        }

        public override Boolean NeedShowDisclaimer {
            get {
                return true;
            }
        }

        /// <summary>
        /// Sealed, so subclasses hook in through the protected Init() instead. Base initialization
        /// with the core always runs before that hook.
        /// </summary>
        public sealed override void Init(ICore core) {
            base.Init(core);
            this.Init();
        }

        protected virtual void Init() {
        }

        private void ResetUris() {
            // Setting null does not make Uris return null to callers, because the getter builds a
            // new empty map on the next access.
            this.Uris = null;
        }

        /// <summary>
        /// Runs lazily: the datafeed is looked up only once enumeration starts. It yields nothing
        /// if no datafeed named "QUAREVIADatafeed" exists, if that datafeed is some other type, or if it
        /// has no options for the instrument.
        /// </summary>
        public IEnumerable<ContractOption> GetContractOptions(IInstrument instrument) {
            IDatafeed datafeedByName = this.GetDatafeedByName("QUAREVIADatafeed");
            if (datafeedByName != null) {
                if (datafeedByName is QUAREVIADatafeed) {
                    IEnumerable<WebAPI_1.WebContractMetadata> optionsForInstrument = ((QUAREVIADatafeed)datafeedByName).GetOptionsForInstrument(instrument);
                    if (optionsForInstrument != null) {
                        using (IEnumerator<WebAPI_1.WebContractMetadata> contractOptions = optionsForInstrument.GetEnumerator()) {
                            while (contractOptions.MoveNext()) {
                                WebAPI_1.WebContractMetadata contractMetadata = contractOptions.Current;
                                // Each option shows its symbol and its expiration date, formatted
                                // with the "d" short-date pattern of the current culture.
                                yield return new ContractOption(contractMetadata.ContractSymbol, contractMetadata.Expiration.ToDateTime().ToString("d"));
                            }
                            yield break;
                        }
                    }
                }
            }
            yield break;
        }

        public override System.Guid ActiveDataFeedId {
            get {
                return QUAREVIADatafeedManager.DatafeedId;
            }
        }

        public Dictionary<String, String> Uris {
            get {
                // The map is created on first read, so the getter never returns null.
                if (this.uris == null) {
                    this.uris = new Dictionary<String, String>();
                }
                return this.uris;
            }
            private set {
                this.uris = value;
            }
        }

        /// <summary>
        /// Runs once before the type is first used, so DatafeedId is set before Id,
        /// ActiveDataFeedId or CreateDatafeed read it.
        /// </summary>
        static QUAREVIADatafeedManager() {
            QUAREVIADatafeedManager.DatafeedId = System.Guid.Parse("5F32F80B-BB24-4168-9DC3-FCB305C59FA7");
        }
    }
}
