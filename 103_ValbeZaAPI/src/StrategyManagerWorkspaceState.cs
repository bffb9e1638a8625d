using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    #region StrategyManagerWorkspaceState

    /// <summary>
    /// Workspace layout of the strategy manager, tied to its plugin through PluginId.
    /// </summary>
    public class StrategyManagerWorkspaceState : BaseWorkspaceItemState
    {
        public override Guid PluginId => StrategyManager.PluginId;

        /// <summary>
        /// Holds plain integer identifiers, so reloading depends on the same numbers still naming
        /// the same holders.
        /// </summary>
        public List<int> ConnectedInstrumentHolders { get; set; }
    }

    /// <summary>
    /// One strategy entry in the saved layout, with the charts it uses.
    /// </summary>
    public class StrategyManagerWorkspaceStateStrategy
    {
        [XmlElement]
        public InstrumentState Instrument { get; set; }

        [XmlElement]
        public TimeFrame TimeFrame { get; set; }

        [XmlElement]
        public TAState Strategy { get; set; }

        [XmlElement]
        public List<int> Charts { get; set; }

        /// <summary>
        /// Written as an XML attribute, so it stays a single value on the element and cannot hold a
        /// list.
        /// </summary>
        [XmlAttribute]
        public int MainChart { get; set; }

        [XmlAttribute]
        public int OwnerChart { get; set; }
    }

    #endregion

    #region StrategiesSaveState

    /// <summary>
    /// Stored account strategies.
    /// </summary>
    public class StrategiesSaveState
    {
        #region Properties

        /// <summary>
        /// Gets or sets the list of stored strategies.
        /// </summary>
        /// <value> The strategies. </value>
        [XmlElement]
        public System.Collections.Generic.List<StrategySaveState> Strategies { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StrategiesSaveState"/> class.
        /// </summary>
        public StrategiesSaveState()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serializes this state.
        /// </summary>
        /// <param name="core">The core to use for serialization.</param>
        /// <returns>A serialized string.</returns>
        public string Serialize(ValbeZa.Plugins.ICore core)
        {
            // The serializer is shared per thread, so each call builds its own writer and the
            // serializer keeps no per-call state.
            var xml = GetXmlSerializer(core);
            var writer = new System.IO.StringWriter();
            // XmlSerializer writes only public read-write properties and fields, so state kept
            // elsewhere is not part of the saved text.
            xml.Serialize(writer, this);
            return writer.ToString();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Deserializes the specified serialized string.
        /// </summary>
        /// <param name="core">The core to use for serialization.</param>
        /// <param name="data">Data to deserialize.</param>
        /// <returns>The serialized state.</returns>
        public static StrategiesSaveState Deserialize(ValbeZa.Plugins.ICore core, string data)
        {
            var xml = GetXmlSerializer(core);

            // Disposing the reader leaves the returned state usable because deserialization has
            // finished before the using block ends.
            using (var stringReader = new System.IO.StringReader(data))
            {
                // The cast holds because the serializer is built for StrategiesSaveState; text
                // whose root element does not match makes Deserialize throw.
                return (StrategiesSaveState)xml.Deserialize(stringReader);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each thread gets its own cached serializer, so threads never share one instance and a
        /// thread builds one on first use.
        /// </summary>
        [ThreadStatic]
        private static System.Xml.Serialization.XmlSerializer threadXml;

        /// <summary>
        /// Get's the reusable XML serializer for this thread.
        /// </summary>
        /// <param name="core">The core to get the serializer for.</param>
        /// <returns>The XmlSerializer for this thread.</returns>
        private static System.Xml.Serialization.XmlSerializer GetXmlSerializer(ValbeZa.Plugins.ICore core)
        {
            // The core argument is not used in choosing the serializer; every thread builds the
            // same serializer type.
            if (threadXml == null)
            {
                // Building an XmlSerializer is costly, so it is made once per thread and reused on
                // later calls.
                threadXml = new System.Xml.Serialization.XmlSerializer(typeof(ValbeZa.API.StrategiesSaveState));
            }

            return threadXml;
        }

        #endregion
    }

    /// <summary>
    /// Stored strategy.
    /// </summary>
    public class StrategySaveState
    {
        #region Properties

        /// <summary>
        /// Gets or sets the instrument state.
        /// </summary>
        /// <value> The instrument state. </value>
        [XmlElement]
        public ValbeZa.Plugins.InstrumentState Instrument { get; set; }

        /// <summary>
        /// Gets or sets the time frame state.
        /// </summary>
        /// <value> The time frame state. </value>
        [XmlElement]
        public ValbeZa.Plugins.TimeFrame TimeFrame { get; set; }

        /// <summary>
        /// Gets or sets the Strategy state.
        /// </summary>
        /// <value> The Strategy state. </value>
        [XmlElement]
        public TAState Strategy { get; set; }

        #endregion
    }

    #endregion

    #region StrategyStore

    /// <summary>
    /// Store for the strategies of an account.
    /// </summary>
    internal class StrategyStore
    {
        #region Fields

        /// <summary>
        /// The core passed on construction.
        /// </summary>
        private readonly ValbeZa.Plugins.ICore core;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the directory to store files in.
        /// </summary>
        /// <value> The saves directory. </value>
        private string SavesDirectory { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StrategyStore"/> class.
        /// </summary>
        /// <param name="core"> The core to use. </param>
        public StrategyStore(ValbeZa.Plugins.ICore core)
        {
            // SavesDirectory is never assigned here and stays null.
            this.core = core;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Retreives the saved strategies for the specified account.
        /// </summary>
        /// <param name="account"> The account the strategies were traded on. </param>
        /// <returns> The saved strategies, or null if there are none. </returns>
        public StrategiesSaveState GetStrategies(ValbeZa.Plugins.IAccount account)
        {
            // Callers must handle null, since this always returns null.
            return null;
        }

        /// <summary>
        /// Saves the provided strategies for the specified account.
        /// </summary>
        /// <param name="account"> The account the strategies were traded on. </param>
        /// <param name="state"> The state to store for the account. </param>
        public void SaveStrategies(ValbeZa.Plugins.IAccount account, StrategiesSaveState state)
        {
        }

        #endregion
    }

    #endregion
}
