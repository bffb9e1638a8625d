namespace ValbeZa.Plugins
{
    #region Using Directives

    using System;

    using ValbeZa.Plugins.Configuration;

    #endregion

    #region Public Interfaces

    /// <summary>
    /// Represents interface for class that provides datafeed's resources.
    /// </summary>
    public interface IDatafeedManager : IPlugin
    {
        #region Properties

        /// <summary>
        /// False when the provider cannot be used at present.
        /// </summary>
        bool IsAvailable { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the an instance of datafeed.
        /// </summary>
        /// <param name="accountConnection">The parameters.</param>
        /// <returns></returns>
        IDatafeed CreateDatafeed(AccountConnection accountConnection);

        /// <summary>
        /// Creates the connect params control.
        /// </summary>
        /// <returns></returns>
        IDatafeedConnectParamsControl CreateConnectParamsControl();

        /// <summary>
        /// Gets a value indicating whether this instance is brokers.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is brokers; otherwise, <c>false</c>.
        /// </value>
        bool IsBroker { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is datafeed provider.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is datafeed provider; otherwise, <c>false</c>.
        /// </value>
        bool IsDatafeedProvider { get; }

        /// <summary>
        /// Identifies the instrument mapping set this provider uses.
        /// </summary>
        Guid MappingsId { get; }

        IInstrumentsFilter DefaultInstrumentFilter { get; }

        ValbeZaSettings GetConfigurationSection();

        /// <summary>
        /// Source name for the log methods below; the message overloads take format arguments.
        /// </summary>
        string LogSource { get; }

        void Alert(string message, params object[] args);

        void Message(string message, params object[] args);

        void LogInfo(string message, params object[] args);

        void LogWarning(string message, params object[] args);

        void LogError(string message, params object[] args);

        void LogException(Exception ex);

        void LogException(Exception ex, string traceSource);

        void LogException(string message, Exception ex);

        void Trace(Exception ex);

        void Trace(string message, Exception ex);

        void Trace(string message, params object[] args);

        void Trace(InfoLogLevel logLevel, string message, params object[] args);
        #endregion
    }

    #endregion
}
