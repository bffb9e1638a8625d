/*
 * Keeps one outbound TCP streaming session open to a primary server or an optional secondary
 * server, and reconnects on failure. Connect starts an asynchronous connect, and OnConnect posts
 * the first receive. OnReceive then drives a small handshake through _connecting, _loggingin and
 * _expectingVersion: any first buffer triggers the login line, and a "Successful login" reply
 * triggers the symbol subscription. Later buffers are checked for a trailing version line or a
 * lockout notice before they are raised as ReceiveEventArgs. Every received buffer restarts the
 * data timer, and failures go through Retrying, a randomized sleep and another Connect, with
 * SelectRetryServer switching servers after repeated failures.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using velroria.Parser;
using velroria.Utilities;

namespace velroria.Net
{
    /// <summary>
    /// _status, _symbols, _dataTimeout and _lockout are used here but declared in Connector, so
    /// this class and its base share them.
    /// </summary>
    class TcpClient : Connector
    {
        protected string        _server;
        protected ushort        _port;
        protected System.Net.Sockets.TcpClient _client;        
        
        /// <summary>
        /// _connecting is set once the socket is up and means the next buffer is the server's
        /// greeting. _loggingin is set after the login line is sent and means the next buffer is
        /// the login reply. OnConnect clears both before each attempt, and at most one of them is
        /// true at a time.
        /// </summary>
        protected bool          _connecting;
        protected bool          _loggingin;
        /// <summary>
        /// True only after a successful login reply; SetStatus clears it whenever the status leaves
        /// Connecting and Connected.
        /// </summary>
        protected bool          _loggedin;
        /// <summary>
        /// Set after login when the reply lacked "version", so the following buffer is scanned for
        /// the version line before it is parsed.
        /// </summary>
        protected bool          _expectingVersion;
        protected string        _username = "";
        protected string        _password = "";        
        /// <summary>
        /// ReconnectDelay combines these as 1 s fixed plus up to 9 s random.
        /// </summary>
        protected int           _reconnectFixedDelay = 1;
        protected int           _reconnectRandomDelay = 9;
        protected uint          _defaultDataTimeout = 45;

        /// <summary>
        /// SelectRetryServer switches servers once _currentServerRetries exceeds this. With 1, the
        /// first failure on a server sleeps and retries it, and the second consecutive failure
        /// switches.
        /// </summary>
        protected int           _retriesPerServer = 1;
        protected int           _currentServerRetries;
        /// <summary>
        /// 0 selects _server; a positive value selects _secondaryServer, but only when one is
        /// configured (see CurrentServer).
        /// </summary>
        protected int           _currentServer = 0;
        protected string        _secondaryServer;

        public TcpClient(string server)
        {
            // 7500 is the default port; the other constructors also fall back to it when given
            // port 0.
            _port = 7500;
            _server = server;
            _dataTimeout = _defaultDataTimeout;
            InitializeDataTimer();
        }

        public TcpClient(string server, ushort port)
        {
            _port = port == 0 ? (ushort)7500 : port;
            _server = server;
            _dataTimeout = _defaultDataTimeout;
            InitializeDataTimer();
        }

        public TcpClient(string server, ushort port, string secondaryServer)
        {
            _port = port == 0 ? (ushort)7500 : port;
            _server = server;
            _secondaryServer = secondaryServer;
            _dataTimeout = _defaultDataTimeout;
            InitializeDataTimer();
        }

        /// <summary>
        /// Credentials passed here take precedence, because Connect copies Connection.Username and
        /// Connection.Password only into empty fields.
        /// </summary>
        public TcpClient(string server, ushort port, string secondaryServer, string username, string password)
        {
            _port = port == 0 ? (ushort)7500 : port;
            _server = server;
            _secondaryServer = secondaryServer;
            _dataTimeout = _defaultDataTimeout;
            _username = username;
            _password = password;
            InitializeDataTimer();
        }

        // Pending status while connecting and signing in
        public override Status Status
        {
            // While the socket is up but the login reply has not arrived, callers see Connecting;
            // Connected is reported only after NotifyLogin.
            get { return _status == Status.Connected && !_loggedin ? Status.Connecting : _status; }
        }         

        // Notify of state change
        protected override void SetStatus(Status status)
        {
            // Both the reported and the raw status are compared because they differ during login.
            // For example, with raw Connected and no login yet, a request for Connecting reports
            // no change but must still update _status.
            if (Status != status || _status != status)
            {
                var previousStatus = Status;
                _status = status;
                if (status != Status.Connecting && status != Status.Connected)
                    _loggedin = false;
                // The event fires only if the reported value changed. Going from Connecting to raw
                // Connected before login therefore raises nothing, and NotifyLogin announces that
                // change later.
                if (previousStatus != Status)
                    OnStatusChange(new StatusChangeEventArgs(previousStatus, Status));
            }
        }                

        /// <summary>
        /// Raises the Connecting-to-Connected change that SetStatus held back, by comparing the
        /// reported status before and after _loggedin is set.
        /// </summary>
        private void NotifyLogin()
        {
            var status = Status;
            _loggedin = true;
            if (status != Status)
                OnStatusChange(new StatusChangeEventArgs(status, Status));
        }

        protected string CurrentServer
        {
            // Falls back to the primary server whenever no secondary is set, even if
            // _currentServer is 1.
            get { return  _currentServer > 0 && !string.IsNullOrEmpty(_secondaryServer) ? _secondaryServer : _server; }
        }
            
        public override string Symbols
        {
            get
            {
                return base.Symbols;
            }
            set
            {
                SetSymbols(value);
            }
        }

        protected void SetSymbols(string symbols)
        {
            // An unchanged list does nothing. When the raw status is Connected, the new list is
            // sent at once. Otherwise a connection is started unless a retry is already pending,
            // and the login path sends _symbols once login succeeds.
            if (symbols != _symbols)
            {
                _symbols = symbols;
                if (Status.Connected == _status)
                {
                    SendSymbolString();
                }
                else if (Status.Retrying != _status)
                {                                     
                    Connect();
                }
            }
        }         

        protected void SendLoginString()
        {
            if (_client != null)
            {
                string version = Connection.StreamingVersion;
                // One ASCII line of the form "login user:password version=X"; the trace below
                // writes the same line with the password masked.
                string data = "login " + _username + ":" + _password + " version=" + version + "\n";                
                byte[] loginData = Encoding.ASCII.GetBytes(data);
                _client.Client.Send(loginData);                
                if (Connection.TraceInfo)
                    System.Diagnostics.Trace.TraceInformation("Data sent: {0}", "login " + _username + ":***** version=" + version);
                
            }
        }

        protected void SendSymbolString()
        {
            if (_client != null)
            {
                // The whole symbol list goes in a single newline-terminated "stream listen"
                // command.
                string data = "stream listen " + _symbols + "\n";                
                byte[] symbolData = Encoding.ASCII.GetBytes(data);
                _client.Client.Send(symbolData);                
                if (Connection.TraceInfo)
                    System.Diagnostics.Trace.TraceInformation("Data sent: {0}", Encoding.ASCII.GetString(symbolData));                
            }
        }        

        public override void Connect()
        {
            // Any state other than Created or Retrying is torn down first. If closing throws,
            // Disconnect leaves Error, the next check fails and no new attempt starts.
            if (_status != Status.Created && _status != Status.Retrying)
                Disconnect();

            if (_status == Status.Created || Status.Retrying == _status || Status.Disconnected == _status)
            {
                // Clears the lockout flag so that a later remote close in this session leads to an
                // automatic retry again.
                _lockout = false;
                if (string.IsNullOrEmpty(_username))
                    _username = Connection.Username;
                if (string.IsNullOrEmpty(_password))
                    _password = Connection.Password;
                
                try
                {
                    SetStatus(Status.Connecting);
                    if (Connection.TraceInfo)
                        System.Diagnostics.Trace.TraceInformation("TCP client connecting to server '{0}' on port {1}...",
                            CurrentServer, _port);                    
                    // A fresh socket object is used for each attempt and is passed as the async
                    // state, so OnConnect ends the attempt that produced it.
                    var client = new System.Net.Sockets.TcpClient();
                    _client = client;
                    client.BeginConnect(CurrentServer, _port, OnConnect, client);                    
                }
                catch (Exception e)
                {
                    // A synchronous failure when starting the connect leaves the client
                    // Disconnected; this path does not retry.
                    _client = null;
                    SetStatus(Status.Disconnected);
                    if (Connection.TraceErrors)
                        System.Diagnostics.Trace.TraceError("Error connecting TCP Client to {0} on port {1}: {2}",
                            CurrentServer, _port.ToString(), e.Message);                                      
                }
            }
        }

        public override void Disconnect()
        {            
            if (_status != Status.Created)
            {
                // The timer is stopped before the status changes; OnDataTimeout only acts on raw
                // Connected, which Disconnecting also rules out.
                StopDataTimer();                
                SetStatus(Status.Disconnecting);
                if (_client != null)
                {
                    try
                    {
                        // A receive still pending on the closed socket ends in OnReceive, which
                        // ignores ObjectDisposedException.
                        _client.Close();
                        SetStatus(Status.Disconnected);
                    }
                    catch (Exception e)
                    {
                        SetStatus(Status.Error);
                        if (Connection.TraceErrors)
                            System.Diagnostics.Trace.TraceError("Error closing TCP Client connection: {0}", e.Message);
                    }
                }
                else
                {
                    SetStatus(Status.Disconnected);
                }                             
            }
        }

        /// <summary>
        /// Runs as the BeginConnect callback. A failed connect throws from EndConnect into the
        /// catch below, which retries only if the attempt was still connecting.
        /// </summary>
        protected void OnConnect(IAsyncResult ar)
        {            
            System.Net.Sockets.TcpClient client = null;
            try
            {
                client = (System.Net.Sockets.TcpClient)ar.AsyncState;
                _connecting = false;
                _loggingin = false;
                _expectingVersion = false;                
                if (client != null)
                {
                    client.EndConnect(ar);
                                                       
                    if (client.Connected)
                    {
                        // A successful connect resets the failure count for the current server.
                        _currentServerRetries = 0;
                        SetStatus(Status.Connected);
                        // Set after SetStatus so that the first buffer received is handled as the
                        // greeting that triggers login.
                        _connecting = true;
                        // Buffer size for login must be large enough to capture other streaming data sent from server before
                        // login response, because the response can be split into two or more responses
                        var state = new SocketState(client.Client, 1500);
                        // Started before the first receive, so a server that sends nothing still
                        // triggers OnDataTimeout.
                        StartDataTimer();                        
                        client.Client.BeginReceive(state.Buffer, 0, state.BufferSize, SocketFlags.None, OnReceive, state);                        
                    }
                    else
                    {
                        if (Connection.TraceErrors)
                            System.Diagnostics.Trace.TraceError("Error connecting TCP client to server {0} on port {1}. Retrying...", 
                                CurrentServer, _port);
                        // Not connected without an exception: retries at once on the same server,
                        // with no delay and no change of server.
                        SetStatus(Status.Retrying);
                        Connect();
                    }
                }
                else
                {
                    SetStatus(Status.Error);
                }            
            }
            catch (Exception e)
            {
                // Captured before SetStatus(Error) changes the reported status; a failure seen
                // while already disconnecting does not retry.
                bool isConnecting = Status.Connecting == Status;

                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("Error connecting TCP client to server {0} on port {1}: {2}",
                            CurrentServer, _port, e.Message);
                
                SetStatus(Status.Error);
                if (isConnecting)  // If we are disconnecting then don't retry
                {
                    // Stepping through Disconnected and then Retrying raises both change events.
                    // The retry proceeds only if the status is still Retrying afterwards, so a
                    // status change made during those events stops it.
                    SetStatus(Status.Disconnected);
                    SetStatus(Status.Retrying);
                    if (Status.Retrying == Status)
                    {                                                
                        // This may sleep ReconnectDelay on the callback thread before Connect
                        // runs.
                        SelectRetryServer();
                        Connect();
                    }
                }
            }
        }

        protected void SelectRetryServer()
        {
            // Trace with a secondary server and _retriesPerServer 1: the first failure makes the
            // count 1, which sleeps and keeps the server. The second makes it 2, which switches
            // servers, resets the count and reconnects with no sleep.
            _currentServerRetries++;
            if (_currentServerRetries > _retriesPerServer && !string.IsNullOrEmpty(_secondaryServer))
            {
                _currentServerRetries = 0;
                // Toggles between primary (0) and secondary (1).
                _currentServer = _currentServer > 0 ? 0 : 1;                                
                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("TCP client server retries exceeded - switching to {0} server on port {1}...",
                        CurrentServer, _port);
            }
            else
            {
                // If only one server available then make sure we are using it
                if (string.IsNullOrEmpty(_secondaryServer))
                    _currentServer = 0;
                // v1.2.1.3 - reconnect delay places fixed and random seconds between each connection attempt.
                Thread.Sleep(ReconnectDelay);
            }
        }

        protected int ReconnectDelay
        {
            get
            {
                // A new Random instance is created on every read of this property.
                Random rnd = new Random();
                // Example: 1*1000 + Next(9000) yields 1000 to 9999 ms.
                return _reconnectFixedDelay*1000 + rnd.Next(_reconnectRandomDelay*1000);
            }
        }

        /// <summary>
        /// BeginReceive callback for both the handshake buffers and the stream data. It always
        /// posts the next receive on the same socket unless the remote closed, the status is
        /// Created or Disconnecting, or an exception occurs.
        /// </summary>
        protected void OnReceive(IAsyncResult ar)
        {            
            try
            {                                
                var state = (SocketState)ar.AsyncState;
                if (state != null)
                {
                    // Receives that complete before any connect or during Disconnect are dropped
                    // and the handshake flags cleared, and no new receive is posted.
                    if (Status.Created != _status && Status.Disconnecting != _status)
                    {
                        // EndReceive returns the byte count; 0 means the remote side closed the
                        // connection.
                        var data = state.Socket.EndReceive(ar);
                        if (data > 0)
                        {
                            StartDataTimer();
                            // The returned array goes to the parser, and a new SocketState is
                            // created for the next receive below.
                            var streamData = state.DettachBuffer();
                            var connection = state.Socket;
                            if (data > 0 && streamData != null)
                            {
                                if (_connecting)
                                {
                                    // The greeting is only logged; any non-empty first buffer
                                    // advances the handshake to login.
                                    var response = Encoding.ASCII.GetString(streamData, 0, data);                                    
                                    if (Connection.TraceInfo)
                                        System.Diagnostics.Trace.TraceInformation("Server response: {0}", response);
                                    _connecting = false;
                                    _loggingin = true;                                    
                                    SendLoginString();
                                }
                                else if (_loggingin)
                                {
                                    var response = Encoding.ASCII.GetString(streamData, 0, data);                                    
                                    if (Connection.TraceInfo)
                                        System.Diagnostics.Trace.TraceInformation("Server response: {0}", response);

                                    // Check for server telling us that our client was locked out because another client is currently using the 
                                    // same username and password.                                    
                                    
                                    // For new users with one account and one login, we get
                                    //    Response from server: Content-type: text/plain; charset=ISO-8859-1\r\n\r\nSuccessful login\r\n
                                    //
                                    // For users created from an account/login, an additional line with the username is returned
                                    //   Response from server: Content-type: text/plain; charset=ISO-8859-1\r\n\r\n\nUsername [exampleuser]\r\nSuccessful login\r\n
                                    //
                                    // After first v1.7 login, we get:
                                    //   Response from server: Content-type: text/plain; charset=ISO-8859-1 version=1.20000000\r\n\r\nSuccessful login\r\n
                                    //
                                    // If you forgot to authorize your clients IP address, the response will be:
                                    //   Response from server: Content-type: text/plain; charset=ISO-8859-1\r\n\r\nAccess Denied for your IP address (203.0.113.4).\n
                                    
                                    if (response.Contains("Successful login"))
                                    {                                        
                                        _loggingin = false;                                        
                                        // If the reply already includes "version", nothing more is
                                        // expected; otherwise the next buffer is scanned for it.
                                        _expectingVersion = !response.ToLower().Contains("version");
                                        // The subscription is sent before NotifyLogin, so it goes
                                        // out before listeners see Connected.
                                        SendSymbolString();
                                        NotifyLogin();
                                    }
                                    else
                                    {
                                        if (Connection.TraceErrors)
                                            System.Diagnostics.Trace.TraceError("TCP Client: access denied by server. Retrying...");
                                        // Any reply without "Successful login" counts as a
                                        // rejection, including the IP access-denied text, and
                                        // leads to a disconnect, a sleep and a reconnect.
                                        SetStatus(Status.Error);
                                        
                                        // Checks that the raw status is still Error after the
                                        // change events before retrying.
                                        if (Status.Error == _status)
                                        {
                                            Disconnect();
                                            SetStatus(Status.Retrying);
                                            Thread.Sleep(ReconnectDelay);
                                            Connect();
                                        }
                                        else
                                        {
                                            Disconnect();
                                        }
                                    }
                                }
                                else
                                {
                                    // v1.7: sometimes login response is received in two or more TCP packets
                                    //       so set a flag when any check determines that the buffer has not
                                    //       content with velroria messages.
                                    bool reduceData = false;

                                    // v1.7: Check for login response to the multiple packets login response
                                    if (_expectingVersion)
                                    {                                        
                                        // Check if v1.7 version confirmation in login response                                                                             
                                        var check = data > 200 ? 200 : data; // no need to check entire login buffer
                                        // Only the first 200 bytes are scanned; a 1500-byte buffer
                                        // is checked over bytes 0 to 199.
                                        string response = Encoding.ASCII.GetString(streamData, 0, check);
                                        // The case-insensitive LastIndexOf finds the last
                                        // "version" within those bytes.
                                        int index = response.LastIndexOf("version", System.StringComparison.InvariantCultureIgnoreCase);
                                        if (index >= 0)
                                        {
                                            // Could be used to check server version if there is such a thing
                                            int newLine = response.IndexOf('\n', index + "version".Length);
                                            _expectingVersion = false;                                            
                                            // Example: data 60 with '\n' at index 40 gives newLine
                                            // 40 < 59, so bytes 41 to 59 move to the front, data
                                            // becomes 19 and those bytes are parsed. With '\n' at
                                            // 59, the buffer held only login text and is dropped.
                                            // With no '\n' (-1), nothing is trimmed and the whole
                                            // buffer is parsed.
                                            if (newLine < data - 1)  // Login response with more data after?
                                            {
                                                // Remove login text and process to the trailing data
                                                response = response.Substring(0, newLine+1);
                                                // Source and destination are the same array;
                                                // Array.Copy handles the overlap correctly.
                                                Array.Copy(streamData, newLine + 1, streamData, 0, data - newLine - 1);
                                                data = data - (newLine + 1);
                                            }
                                            else
                                            {
                                                reduceData = true;
                                            }
                                            if (Connection.TraceInfo)
                                                System.Diagnostics.Trace.TraceInformation("Server response: {0}", response);
                                        }
                                    }

                                    // Check for response to concurrent connection attempts
                                    // v1.6 - Check response to see if server disconnecting because another client is using the same 
                                    //        username and password
                                    //        Login response := Content-type: text/plain; charset=ISO-8859-1\r\n\r\nSuccessful login\r\n
                                    //        Lockout response := '<br><i>2018-11-16 6:38:47 PM EST Connection terminated due to other connection using the same account.</i><br>\r\n'                            
                                    else if (data <  12)  // short message: look for lockout notice
                                    {
                                        // A buffer shorter than 12 bytes that contains "CLockout"
                                        // is treated as the server's notice that another client is
                                        // using the account.
                                        if (Encoding.ASCII.GetString(streamData, 0, data).Contains("CLockout"))
                                        {
                                            if (Connection.TraceErrors)
                                                System.Diagnostics.Trace.TraceError("Server disconnecting due to another client using the same account");
                                            // _lockout is set before Disconnect, so the zero-byte
                                            // receive that follows does not start an automatic
                                            // retry; the next Connect clears it.
                                            _lockout = true;
                                            SetStatus(Status.Error);                                                                                            
                                            Disconnect();
                                            reduceData = true;
                                        }
                                    }
                                    else if (streamData[0] == 'C' && data < 50)
                                    {
                                        // v1.7
                                        var response = Encoding.ASCII.GetString(streamData, 0, data);
                                        if (response.StartsWith("CIP Lockout"))
                                        {
                                            // "CIP Lockout" is 11 characters, so Substring(12)
                                            // skips it plus one separator, and the trimmed
                                            // remainder is logged as the other connection's
                                            // address.
                                            var ip = response.Substring(12).Trim();
                                            if (Connection.TraceErrors)
                                                System.Diagnostics.Trace.TraceError("Server disconnecting due to another connection ({0}) using the same account", ip);
                                            _lockout = true;
                                            SetStatus(Status.Error);                                                                                            
                                            Disconnect();
                                            reduceData = true;
                                        }
                                    }

                                    // Only buffers not consumed by the version or lockout handling
                                    // reach subscribers.
                                    if (!reduceData)
                                    {
                                        try
                                        {
                                            // Parser or subscriber exceptions are logged and the
                                            // buffer is dropped, but the connection stays up and
                                            // receiving continues.
                                            OnReceive(new ReceiveEventArgs(new Parser.Stream(streamData, (ushort)data)));
                                        }
                                        catch (Exception e)
                                        {
                                            // Just display the error instead of retrying and logging back in
                                            System.Diagnostics.Trace.TraceError("Error in TcpClient.OnReceive() - data discarded: {0}", e.Message);
                                        }                                        
                                    }
                                } 
                            }

                            if (connection != null)
                            {
                                state = new SocketState(connection, 32768);
                                connection.BeginReceive(state.Buffer, 0, state.BufferSize, SocketFlags.None, OnReceive, state);                
                            }
                        }
                        else if (!_lockout)
                        {                            
                            if (Connection.TraceInfo)
                                System.Diagnostics.Trace.TraceInformation("TCP Client: remote host disconnected. Retrying...");
                            // A remote close without a lockout moves through Disconnected and then
                            // Retrying, sleeps, and reconnects to the same server, since
                            // SelectRetryServer is not called here.
                            SetStatus(Status.Disconnected);
                            SetStatus(Status.Retrying);
                            Thread.Sleep(ReconnectDelay);
                            Connect();
                        }
                    }
                    else
                    {
                        // Handshake flags are cleared so a later connect starts the login sequence
                        // cleanly.
                        _connecting = false;
                        _loggingin = false;
                    }                                                                        
                }
            }
            catch (ObjectDisposedException)
            {                
            }
            catch (SocketException e)
            {
                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("TCP Client socket exception: {0}", e.Message);

                // Decided from the reported status before this handler changes anything; a socket
                // error during teardown does not reconnect.
                bool retry = Status.Connected == Status || Status.Connecting == Status;

                if (10054 == e.ErrorCode) // remote host disconnected
                    SetStatus(Status.Disconnected);

                if (retry)  // If we are disconnecting then don't retry
                {
                    // A full Disconnect comes first, so Connect starts from a closed socket.
                    Disconnect();                
                    SetStatus(Status.Retrying);
                    Thread.Sleep(ReconnectDelay);
                    Connect();
                }
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("Error receiving data in TCP Client: {0}", e.Message);
                // The reconnect is wrapped so that a failure here is only logged rather than
                // escaping the callback.
                try
                {
                    Disconnect();
                    SetStatus(Status.Retrying);
                    Thread.Sleep(ReconnectDelay);
                    Connect();
                }
                catch (Exception ex)
                {
                    if (Connection.TraceErrors)
                        System.Diagnostics.Trace.TraceError("Error reconnecting after TCP Client receive error: {0}", ex.Message);
                }

            }
        }

        protected override void OnDataTimeout(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Acts on raw Connected, which includes the login phase, and reconnects at once, with
            // no delay and no change of server.
            if (Status.Connected == _status)
            {
                if (Connection.TraceInfo)
                    System.Diagnostics.Trace.TraceInformation("TCP Client data timeout: reconnecting to server...");
                
                Disconnect();
                SetStatus(Status.Retrying);
                Connect();
            }
        }

    }
}
