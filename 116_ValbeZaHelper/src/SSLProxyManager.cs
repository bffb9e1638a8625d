/*
 * Holds connection settings (feed and trading endpoints, certificate, SSL version, ciphers,
 * verification flags, options and a connection name) next to a Start/Stop pair, and defines
 * SSLProxyEndPoint as a local-port, remote-host, remote-port triple. VerifyChain and VerifyPeer
 * store the value assigned to them in their backing fields and return it.
 */
using ValbeZa.Plugins;
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Manages the SSL proxy connections.
    /// </summary>
    public class SSLProxyManager
    {

        private readonly ICore _core;
		/// <summary>
		/// Initialized to null and typed as a System.Diagnostics.Process.
		/// </summary>
		private System.Diagnostics.Process _serverProcess = null;
        private SSLProxyEndPoint _feedEndPoint;
        private SSLProxyEndPoint _tradingEndPoint;
        private string _certificate;
		private string _sslVersion;
		private string _ciphers;
		/// <summary>
		/// Nullable, so besides true and false it can hold null; it stays null until VerifyChain is
		/// assigned.
		/// </summary>
		private bool? _verifyChain;
		/// <summary>
		/// Same three-state nullable as _verifyChain, backing VerifyPeer.
		/// </summary>
		private bool? _verifyPeer;
		private string[] _options;
		private string _connectionName;

        #region Constructor

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SSLProxyManager(ICore core) { }

        #endregion

        #region Properties

        public SSLProxyEndPoint FeedEndPoint
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

        public SSLProxyEndPoint TradingEndPoint
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

        public string Certificate
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

        public string SslVersion
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

		public string Ciphers
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

		/// <summary>
		/// Returns the last assigned value, or null if none was ever set.
		/// </summary>
		public bool? VerifyChain
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _verifyChain; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { _verifyChain = value; }
        }

		/// <summary>
		/// Works like VerifyChain, but over _verifyPeer.
		/// </summary>
		public bool? VerifyPeer
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _verifyPeer; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { _verifyPeer = value; }
        }
		
        public string[] Options
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }       

        public string ConnectionName
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }
		#endregion

        #region Methods

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Start() { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Stop() { }

        #endregion
    }

    /// <summary>
    /// Plain holder of three public fields with no behaviour beyond the constant IsValid.
    /// </summary>
    public class SSLProxyEndPoint
    {
        #region IsValid

        /// <summary>
        /// Returns true for every instance, whatever the port and host fields contain.
        /// </summary>
        public bool IsValid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return true; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves the fields at their defaults: both ports 0 and RemoteHost null until assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SSLProxyEndPoint()
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SSLProxyEndPoint(int localPort, string remoteHost, int remotePort)
        {
        }
        #endregion
        #region Fields

        /// <summary>
        /// Public fields, so callers read and write them directly with no validation on assignment.
        /// </summary>
        public Int32 LocalPort;
        public string RemoteHost;
        public Int32 RemotePort;

        #endregion
    }
}
