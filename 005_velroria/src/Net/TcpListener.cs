/*
 * Listens on a local endpoint, takes one inbound TCP connection, and delivers its data to
 * subscribers on a separate thread. Receive callbacks, or the blocking SyncReceive loop when
 * _synchronous is set, only enqueue Stream packets into _packets under its lock and signal
 * _packetEvent. ServiceEvents runs on a new thread started by each Connect and drains one packet
 * per wake-up through ServiceQueue, raising ReceiveEventArgs. Disconnect stops the listener,
 * cancels and closes the open socket, and sets _exitEvent to end that thread. A peer close or a
 * data timeout while connected calls Connect again, which tears everything down and listens
 * afresh.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using velroria.Parser;
using velroria.Utilities;

namespace velroria.Net
{
    class TcpListener : Connector
    {
        protected IPEndPoint _local;
        protected System.Net.Sockets.TcpListener _listener;   
        /// <summary>
        /// The state of the receive currently posted on the accepted socket, replaced on every
        /// receive; Disconnect uses it to cancel and close that socket.
        /// </summary>
        protected SocketState _openSocketState;
        protected Thread _packetThread;
        protected bool _synchronous;
        protected Thread _syncThread;

        /// <summary>
        /// _packets is guarded by locking on itself. _packetEvent is set on every enqueue and reset
        /// only under that same lock when the queue is found empty, so a packet queued meanwhile
        /// cannot be missed.
        /// </summary>
        protected Queue<Stream> _packets = new Queue<Stream>();
        protected ManualResetEvent _packetEvent = new ManualResetEvent(false);
        protected ManualResetEvent _exitEvent = new ManualResetEvent(false);
        
        
        /// <summary>
        /// Buffer size for every receive after the first 1500-byte read on an accepted socket.
        /// </summary>
        protected int _socketReceiveBufferSize = 16384;       
        
        public TcpListener(string server, ushort port)
        {
            if (port == 0)
                throw new Exception("Invalid port number (must be non-zero)");

            IPAddress addr;
            // A server string that does not parse as an IP address, such as a host name, makes the
            // listener bind to all interfaces.
            var endPoint = new IPEndPoint(IPAddress.TryParse(server, out addr) ? addr : IPAddress.Any, port);            
            _local = endPoint;
            _dataTimeout = 30;  // for assuming the client is lost

            InitializeDataTimer();
        }        

        public override void Connect()
        {
            
            try
            {
                // Tears down any previous session, which also signals the old service thread to
                // exit.
                if (_status != Status.Created)
                    Disconnect();

                SetStatus(Status.Connecting);
                lock (_packets)
                {
                    // Reset so the new service thread starts with no pending exit signal and no
                    // leftover packets.
                    _exitEvent.Reset();
                    _packetEvent.Reset();
                    _packets.Clear();
                }
                
                if (_synchronous)
                {
                    var listenerThread = new Thread(SyncReceive) {Priority = ThreadPriority.AboveNormal};
                    listenerThread.Start();
                    _syncThread = listenerThread;
                }
                else
                {                    
                    // A new listener is created each time, and only one accept is posted, so a
                    // second peer is not accepted until Connect runs again.
                    _listener = new System.Net.Sockets.TcpListener(_local);
                    _listener.Start();                    
                    _listener.BeginAcceptSocket(OnAccept, _listener);
                }

                // Reported Connected as soon as listening starts, before any peer arrives. If no
                // data comes within the timeout, OnDataTimeout restarts the listener.
                SetStatus(Status.Connected);                
                // v1.6 - create new packet thread everytime for connection
                var thread = new Thread(ServiceEvents);                
                thread.Start();
                _packetThread = thread;
                StartDataTimer();
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("Error connecting TCP listener: {0}", e.Message);
            }
        }

        public override void Disconnect()
        {
            try
            {
                SetStatus(Status.Disconnecting);
                StopDataTimer();
                if (_listener != null) _listener.Stop();
                if (_openSocketState != null)
                {
                    // Cancel is set before Close so that the pending OnReceive callback ignores
                    // its result.
                    _openSocketState.Cancel = true;
                    _openSocketState.Socket.Close();
                    _openSocketState = null;
                }                

                if (_synchronous)
                {
                    if (_syncThread != null)
                    {
                        // v1.3.4.65 -fix: 
                        //   This use to be immediate with thread.Abort() which could cause
                        //   FIX moves to fail/corrupt. Now we rely on SyncReceive thread 
                        //   detecting the closed socket and ending, then we wait here
                        //   to make sure it does end before disposing of tcp/udp.
                        Thread.Sleep(100);
                        _syncThread = null;
                    }
                }

                lock (_packets)
                {
                    // WaitAny returns the lowest signaled index, so _packetEvent is reset here;
                    // otherwise the service thread would keep seeing packets instead of the exit.
                    _packetEvent.Reset();
                    _exitEvent.Set();
                    _packets.Clear();
                }
                
                // Wait briefly for exit event to be received                
                Thread.Sleep(10);
                
                SetStatus(Status.Disconnected);
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("Error disconnecting TCP listener: {0}", e.Message);
            }
        }        

        protected void OnAccept(IAsyncResult ar)
        {
            try
            {
                // After _listener.Stop, EndAcceptSocket throws ObjectDisposedException, which is
                // ignored below.
                var connection = _listener.EndAcceptSocket(ar);                        
                var state = new SocketState(connection, 1500);                
                _openSocketState = state;
                StartDataTimer();
                connection.BeginReceive(state.Buffer, 0, state.BufferSize, SocketFlags.None, OnReceive, state);                
            }
            catch (ObjectDisposedException)
            {                
            }            
            catch (Exception e)
            {
                if (Connection.TraceErrors)                
                    System.Diagnostics.Trace.TraceError("Error accepting connection in TCP listener: {0}", e.Message);
            }
        }

        protected void OnReceive(IAsyncResult ar)
        {
            try
            {
                var state = (SocketState)ar.AsyncState;        
                // A callback arriving after Disconnect set Cancel does nothing and posts no
                // further receive.
                if (state != null && !state.Cancel)
                {
                    var data = state.Socket.EndReceive(ar);                    
                    if (data > 0)
                    {
                        StartDataTimer();
                        var streamData = state.DettachBuffer();                        
                        var connection = state.Socket;
                        if (data > 0 && streamData != null)
                        {
                            try
                            {
                                // v1.2.8.1
                                QueuePacket(new Stream(streamData, (ushort)data));
                            }
                            catch (Exception e)
                            {
                                if (Connection.TraceErrors)
                                    System.Diagnostics.Trace.TraceInformation("Error queueing {0} bytes received by TCP Listener at {1}: {2}", 
                                        data, DateTime.Now.ToString("HH:mm:ss"), e.Message);
                            }
                        }
                        
                        if (connection != null)
                        {
                            // A fresh SocketState is used for every receive, since the previous
                            // buffer now belongs to the queued Stream.
                            state = new SocketState(connection, _socketReceiveBufferSize);
                            _openSocketState = state;
                            connection.BeginReceive(state.Buffer, 0, state.BufferSize, SocketFlags.None, OnReceive, state);                                            
                        }
                    }
                    else if (Status.Connected == _status)
                    {
                        if (Connection.TraceInfo)
                            System.Diagnostics.Trace.TraceError("Tcp Listener: remote disconnected");

                        // Wait for next connection and hope old socket is closed (v1.2.3)
                        if (_openSocketState != null && _openSocketState.Socket != null)
                        {
                            try
                            {
                                // The peer closed while Connected: the socket is closed and
                                // Connect restarts the listener and the service thread for a new
                                // peer.
                                _openSocketState.Socket.Close();
                            }
                            catch (Exception e)
                            {
                                if (Connection.TraceErrors)
                                    System.Diagnostics.Trace.TraceError("Error closing socket after remote disconnected: {0}", e.Message);
                            }
                        }
                        Connect();

                    }
                }                
            }
            catch (ObjectDisposedException)
            {                
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    System.Diagnostics.Trace.TraceError("Error receiving data in TCP listener: {0}", e.Message);
            }
        }

        // For TCP, we just reconnect to the server if there is a timeout while connected
        // For UDP server, we disconnect since there is no other real way to recognize whether or not the
        // client has been disconnected from the network - it will reconnect itself.         
        protected override void OnDataTimeout(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Restarts listening whether or not a peer ever connected, as long as the raw status
            // is Connected.
            if (Status.Connected == _status)
                Connect();
        }                

        protected void SyncReceive()
        {
            bool exit = false;
            var streamData = new byte[16384];
            // Receive blocks; the loop ends when the socket state is cleared, on an interrupted
            // receive during teardown, or on any non-socket exception.
            while (!exit && _openSocketState != null && _openSocketState.Socket != null)
            {
                try
                {
                    int length = _openSocketState.Socket.Receive(streamData, SocketFlags.None);
                    Stream stream = length > 0 ? new Stream(streamData, (ushort)length) : null;
                    if (stream != null)
                        QueuePacket(stream);                    
                }
                catch (SocketException e)
                {                                      
                    // v1.3.4.65 - detect disconnect and terminate
                    //             thread so disconnect can continue
                    if (e.ErrorCode == 10004)  // interrupted
                        if (Status.Disconnecting == _status || _status == Status.Created)
                        {
                            // Stops only for an interrupted receive while disconnecting or not yet
                            // started; other socket errors are logged and the receive is tried
                            // again.
                            exit = true;
                            break;
                        }
                    // v1.3.1
                    if (Connection.TraceErrors)
                        System.Diagnostics.Trace.TraceError("Tcp Listener socket exception: {0}, error code: {1}", e.Message, e.ErrorCode);


                    // v1.2.3 we rely on receive in Connector to to select a new server and
                    // reconnect if the host has died.
                    // retry...
                }
                catch (ObjectDisposedException)
                {
                    exit = true;
                }
                catch (Exception e){
                    // In TcpListener all other exceptions are critical and 
                    // result in thread termination                
                    exit = true;
                    if (Connection.TraceErrors)
                        System.Diagnostics.Trace.TraceError("Tcp Listener receiving thread exited due to critical error: {0}", e.Message);
                }                
            }
        }
        
        // v1.6.1.0 - simplified packet queueing
        protected void QueuePacket(Stream stream)
        {            
            // The enqueue and the signal happen under the same lock that ServiceQueue uses for its
            // empty check.
            lock (_packets)
            {
                _packets.Enqueue(stream);
                _packetEvent.Set();   
            }
        }

        public void ServiceEvents()
        {
            const int PACKET_EVENT = 0;
            const int EXIT_EVENT = 1;
            bool exit = false;

            WaitHandle[] events = new WaitHandle[]
            {
                _packetEvent, 
                _exitEvent
            };

            while (!exit)
            {
                // WaitAny returns the lowest signaled index, so queued packets are handled before
                // an exit unless Disconnect has reset _packetEvent.
                int index = WaitHandle.WaitAny(events);
                switch (index)
                {                                        
                    case WaitHandle.WaitTimeout: // no codified event
                        break;                
                    case EXIT_EVENT:
                        exit = true;
                        break;
                    case PACKET_EVENT:
                        // Handles one packet per wake-up; the event stays set while packets
                        // remain, so the loop repeats until ServiceQueue finds the queue empty.
                        ServiceQueue();
                        break;
                    default:
                        break;
                }
            }
        }
        
        public void ServiceQueue()
        {
            Stream stream = null;

            lock (_packets)
            {                                                
                // The event is reset only when the queue is empty, and only while holding the
                // lock, which keeps the signal in step with the queue.
                if (_packets.Count > 0)
                    stream = _packets.Dequeue();                                    
                else
                    _packetEvent.Reset();                    
            }

            if (stream != null)
            {
                try
                {
                    // Raised outside the lock, so handlers do not block receive callbacks from
                    // enqueueing.
                    OnReceive(new ReceiveEventArgs(stream));
                }
                catch (Exception e)
                {
                    // The failing packet is logged and dropped; the service thread keeps running.
                    System.Diagnostics.Trace.TraceError("Error processing {0} bytes received by Tcp Listener at {1}: {2}",
                        stream.Size, DateTime.Now.ToString("HH:mm:ss"), e.Message);
                }                
            }
        }
    }
}
