// Stand-in for the broker's R|API+ .NET library (com.omnesys.rapi), which no package registry serves: the members
// the Rithmic datafeed (041) calls. The real engine logs in to the broker's trading servers, which command other
// machines and are not rebuilt here; this engine connects to nothing, so creating it fails as an engine that finds
// no server does.
using System;
using System.Collections.Generic;

namespace com.omnesys.rapi
{
    /// <summary>The engine's start parameters: who the application is, where it logs and how it connects.</summary>
    public class REngineParams
    {
        public username info;
        public string logFilePath;
        public string dataPath;
        public string transportLogFile;
        public string messageLogFile;
        public string protocolPath;
        public bool proxyMode;
        public string proxyAddress;
        public int proxyPort;
        public bool useSSL;
        public string apiCommThreadAffinity;
        public string apiCommLogFile;
        public string apiReceiverThreadAffinity;
        public string apiReceiverLogFile;

        /// <summary>The application's name as the engine reports it to the servers.</summary>
        public class username
        {
            public string adapterName;
            public string appName;
            public string appVersion;
        }
    }

    /// <summary>One name/value pair of a response.</summary>
    public class RResult
    {
        public string name;
        public string value;

        public string GetValue(string key) => name == key ? value : null;
    }

    /// <summary>A server's answer: its results.</summary>
    public class RResponse
    {
        public List<RResult> resultList = new List<RResult>();
    }

    public delegate void LoginCompleteHandler(RResponse response);

    /// <summary>The library's process-wide settings.</summary>
    /// <summary>The reference data of one instrument, as the engine answers a reference-data request.</summary>
    public class RefDataInfo
    {
    }

    /// <summary>An alert the engine raises about its connections.</summary>
    public class AlertInfo
    {
        public int AlertType;
        public int InfoType;
        public int AlertCode;
        public int Level;
        public string[] UserMsg = new string[0];
    }

    /// <summary>The application's handler of the engine's administrative alerts.</summary>
    public abstract class AdmCallbacks
    {
        public virtual void Alert(AlertInfo alert)
        {
        }
    }

    /// <summary>The parts of an instrument's book a market-data subscription asks for.</summary>
    [Flags]
    public enum SubscriptionFlags
    {
        None = 0,
        TopOfBook = 1,
        BackOfBook = 2,
        All = TopOfBook | BackOfBook,
    }

    public sealed class Library
    {
        public static Library Instance { get; } = new Library();

        public bool Trace { get; set; }
        public bool PersistentTrace { get; set; }
        public OrderRouting MarketOrderRouting { get; } = new OrderRouting();

        public sealed class OrderRouting
        {
            /// <summary>Milliseconds a login may take to set the session up.</summary>
            public int WaitForSetState { get; set; } = 30000;
        }
    }

    /// <summary>
    /// The engine: created with the application's parameters, it reaches the broker's servers at once. No server
    /// is reached from here, so its creation fails.
    /// </summary>
    public class REngine
    {
        public REngine(REngineParams parameters)
        {
            var app = parameters?.info;
            throw new InvalidOperationException(
                $"R|API+ engine: no server answers for application {app?.appName} ({app?.adapterName}).");
        }

        public event LoginCompleteHandler loginComplete;

        public string GetVersion() => "stand-in";

        public void beginLogin() => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void subscribe(string exchange, string symbol, SubscriptionFlags flags, object context) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void unsubscribe(string exchange, string symbol) => throw new InvalidOperationException("R|API+ engine: not connected.");

        public void endEngine() { }

        public void terminateApi() { }
    }
}
