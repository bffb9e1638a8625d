/*
 * Wraps one inner Connector chosen by connection mode (UDP or TCP client or listener, HTTP refresh
 * or stream), mirrors its status and splits the raw bytes it receives into individual feed
 * messages raised through OnReceive. Connect loads settings from Connection, builds the inner
 * connector, subscribes to its events and starts it either by handing it the symbol list or by
 * calling Connect. Received chunks are appended to one shared buffer under a lock. Client and HTTP
 * modes cut messages at line feeds, while listener modes cut frames between 0x01 and 0x03 bytes,
 * each optionally followed by a nine-byte timestamp that begins with 0x14. Changing connection
 * properties marks a reconnect as pending, and SetSymbols checks that flag to choose between
 * updating the live connector and reconnecting.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Diagnostics;
namespace velroria.Net
{
	/// <summary>
	/// Acts as a Connector itself: callers see its Status and Receive events, while the socket or
	/// HTTP work is done by the inner _connector that Connect creates.
	/// </summary>
	internal class FeedConnector : Connector
	{
		protected string _username = "";
		protected string _password = "";
		protected string _server = "";
		/// <summary>
		/// Multicast group taken from Connection on each Connect and passed only to the UDP
		/// listener.
		/// </summary>
		protected string _multicast = "";

		protected ushort _port;
		/// <summary>
		/// Requested mode; changing it through the property only marks a reconnect as pending.
		/// </summary>
		protected ConnectionMode _connectionMode;
		/// <summary>
		/// Mode of the inner connector built by the last Connect; parsing and SetSymbols go by this
		/// value, so a changed ConnectionMode has no effect on them until Connect runs again.
		/// </summary>
		protected ConnectionMode _activeMode;

		/// <summary>
		/// Set when a connection setting changes and cleared at the start of Connect; while it is
		/// set, SetSymbols reconnects instead of updating the live connector.
		/// </summary>
		protected bool _reconnectPending;
		protected Connector _connector;

		protected object _incomingDataLock = new object();
		/// <summary>
		/// Bytes received but not yet cut into messages, possibly spanning several receive events;
		/// null means nothing is pending. Read and replaced only under _incomingDataLock.
		/// </summary>
		protected velroria.Parser.Stream _fullStream;

		protected string _secondaryServer = "";
		protected bool _incomplete;
        /// <summary>
        /// Hook called by Connect after settings are loaded and before the inner connector is
        /// built; setting cancel to true stops the connect, though the fields loaded from
        /// Connection stay changed.
        /// </summary>
        protected virtual void BeforeConnect(ref bool cancel) { }

		public string Username
		{
			get{return _username;}
			set
			{
				if(_username != value)
				{
					_username = value;
					// Each of these setters flags a reconnect only when the value actually
					// differs, so assigning the same value leaves a live connection alone.
					_reconnectPending = true;
				}
			}
		}

		public string Password
		{
			get{return _password;}
			set
			{
				if(_password != value)
				{
					_password = value;
					_reconnectPending = true;
				}
			}
		}

		public string Server
		{
			get{return _server;}
			set
			{
				if(_server != value)
				{
					_server = value;
					_reconnectPending = true;
				}
			}
		}

		public string SecondaryServer
		{
			get{return _secondaryServer;}
			set
			{
				if(_secondaryServer != value)
				{
					// Unlike the other connection settings, a new secondary server does not mark a
					// reconnect as pending; it is used at the next Connect of a TCP client.
					_secondaryServer = value;
				}
			}
		}

		public ushort Port
		{
			get{return _port;}
			set 
			{
				if(_port != value)
				{
					_port = value;
					_reconnectPending = true;
				}
			}
		}

		public ConnectionMode ConnectionMode
		{
			get{return _connectionMode;}
			set
			{
				if(_connectionMode != value)
				{
					_connectionMode = value;
					_reconnectPending = true;
				}
			}
		}

		public override bool ClientLockout
		{
			// Reports false while no inner connector exists, otherwise the inner connector's own
			// value.
			get{return _connector == null ? false : _connector.ClientLockout;}
		}

		public override string Symbols
		{
			get{return _symbols;}
			set {SetSymbols(value);}
		}

		/// <summary>
		/// Applies a new symbol list, and does nothing if it equals the current one. The argument
		/// must be non-null, since its Length is read. A non-empty list goes straight to the inner
		/// connector when connected with no reconnect pending. Listeners only store it, and a
		/// retrying connector is given it directly. In any other state a full Connect runs, which
		/// passes the stored list on. An empty list disconnects.
		/// </summary>
		protected void SetSymbols(string symbols)
		{
			if(_symbols != symbols)
			{
				_symbols = symbols;
			
				if(_symbols.Length > 0)
				{
					if(!_reconnectPending && velroria.Net.Status.Connected == Status)
					{
						_connector.Symbols = _symbols;
					}
					else
					{
						if(_activeMode == ConnectionMode.TCPListener || _activeMode == ConnectionMode.UDPListener)
						{
							return;
						}
						else if(velroria.Net.Status.Retrying == Status)
						{
							_connector.Symbols = _symbols;
						}
						else
						{
							Connect();
						}
					}
				}
				else
				{
					Disconnect();
				}	
			}
		}

		public override Status Status
		{
			get{return _status;}
		}

		/// <summary>
		/// Tears down any active connection. Only if Status reads Disabled afterwards does it load
		/// settings from Connection and build a new inner connector for the mode; otherwise the
		/// call does nothing further.
		/// </summary>
		public override void Connect()
		{
			if(Status != velroria.Net.Status.Disabled) Disconnect();
			// Cleared first, so later SetSymbols calls treat the new connection as current.
			_reconnectPending = false;

			if(velroria.Net.Status.Disabled == Status)
			{
				ConnectionMode mode = Connection.Mode;
				
				// A mode of zero in the settings falls back to TCP client.
				if(0 == mode)
				{
					mode = ConnectionMode.TCPClient;
				}

				// Drops any partly assembled data from the previous connection.
				_fullStream = null;
				_multicast = Connection.Multicast;
				// Server and port come from Connection each time, replacing values set through the
				// properties, whereas Username, Password and SecondaryServer keep what the
				// properties set.
				_server = Connection.Server;
				// A listener keeps a port already set to a non-zero value, and every other case
				// takes Connection.Port. Example: a listener with _port 9000 keeps 9000, while a
				// TCP client with _port 9000 takes the configured port.
				_port = Connection.IsListener(mode) && _port != 0 ? _port : Connection.Port;
				_dataTimeout = Connection.DataTimeout;
				_connectionMode = mode;

				// Stays empty for listener modes, so those are started by an explicit Connect
				// rather than by a symbol list.
				string symbols = "";
				bool cancel = false;

				BeforeConnect(ref cancel);

				if(!cancel)
				{
					_activeMode = _connectionMode;

					switch(_activeMode)
					{
						case ConnectionMode.UDPClient: 
						{
							_connector = new velroria.Net.UdpClient(_server, _port);
							symbols = _symbols;
							break;
						}
						case ConnectionMode.UDPListener:
						{
							_connector = new velroria.Net.UdpListener(_server, _port, _multicast);
							// The configured receive buffer size is applied only when it is above
							// 1024 bytes; otherwise the UDP listener keeps its own default.
							if(Connection.ReceiveBufferSize > 1024)
							{
								_connector.ReceiveBufferSize = Connection.ReceiveBufferSize;
							}
							break;
						}
						case ConnectionMode.TCPClient: 
						{
							// Credentials are passed to the TCP client only when connection
							// extensions are active.
							if(Connection.ConnectionExtensionsActive)
							{
								_connector = new velroria.Net.TcpClient(_server, _port, _secondaryServer, _username, _password);
							}
							else
							{
								_connector = new velroria.Net.TcpClient(_server, _port, _secondaryServer);
							}

							symbols = _symbols;
							break;
						}
						case ConnectionMode.TCPListener:
						{
							_connector = new velroria.Net.TcpListener(_server, _port);
							// The TCP listener gets the data timeout even when it is zero; the
							// block below sets it again only when it is non-zero.
							_connector.DataTimeout = _dataTimeout;
							break;
						}
						case ConnectionMode.HTTPRefresh:
						{
							_connector = new velroria.Net.HttpRefresh(_server, _port);
							symbols = _symbols;
							break;
						}
					    case ConnectionMode.HTTPStream:
						 {
						     _connector = new velroria.Net.HttpStream(_server, _port);
						     symbols = _symbols;
						     break;
						 }
						default:
						{
							// An unknown mode leaves no inner connector and throws, after the
							// earlier Disconnect has already run.
							_connector = null;
							throw new InvalidConnectionParametersException("Invalid connection mode.");
						}
					}

					if(_connector != null)
					{
						// Status changes and received data of the inner connector are routed
						// through this object, so its Status follows the inner one.
						_connector.StatusChange += _connector_StatusChange;
						_connector.Receive += _connector_Receive;
						
						if(_dataTimeout != 0)
						{
							_connector.DataTimeout = _dataTimeout;
						}
						
						// Modes that carry a symbol list are started by assigning it, with no
						// Connect call here; with no symbols the inner connector is connected
						// directly.
						if(symbols.Length > 0)
						{
							_connector.Symbols = symbols;
						}
						else
						{
							_connector.Connect();
						}
                   }
                }
				else
				{
					Trace.TraceInformation("Feed connector connection cancelled");
				}
			}
		}

		/// <summary>
		/// Forwards to the inner connector only; this object's status changes later through the
		/// StatusChange handler, not here.
		/// </summary>
		public override void Disconnect()
		{
			if(Status != Status.Disabled && _connector != null)
			{
				_connector.Disconnect();
			}
		}

		protected void _connector_StatusChange(object sender, velroria.Net.StatusChangeEventArgs e)
		{
			SetStatus(e.NewStatus);
		}

        void _connector_Receive(object sender, velroria.Net.ReceiveEventArgs e)
        {
            // Any exception while parsing clears the pending buffer, so the next chunk starts a
            // fresh buffer; the received bytes are lost and only an error trace remains.
            try
            {
                ProcessIncomingData(e.Data);
            }
            catch (Exception ex)
            {
                lock (_incomingDataLock) _fullStream = null;
                Trace.TraceError("Error processing incoming data in feed connector - data discarded: {0}", ex.Message);
            }
        }

        /// <summary>
		/// Buffers and separates individual messages in file or client connection
		/// based on incoming data. 
		/// 
		/// Complete messages (based on connection type and timestamp) are queued for
		/// the client thread.
		/// 
		/// Partial or incomplete messages are held until data is received to find
		/// the next message start.
		/// </summary>
		/// <param name="stream"></param>
		protected void ProcessIncomingData(velroria.Parser.Stream stream)
		{
			// The lock serialises receive events, since each one reads and replaces _fullStream
			// and may raise OnReceive while holding it.
			lock(_incomingDataLock)
			{
				// An empty chunk or one larger than 32768 bytes is rejected and also throws away
				// anything already buffered.
				if(0 == stream.Size || stream.Size > 32768)
				{
					_fullStream = null;
				    return;
				}
				else if(_fullStream == null)
				{
					// The first chunk after a reset becomes the buffer itself; later chunks are
					// appended to it.
					_fullStream = stream;
					stream = null;
				}
				else
				{
					_fullStream.Append(stream);
					stream = null;
				}	

				ConnectionMode mode = _activeMode;
																	
				// Client and HTTP modes: messages are lines ended by a line feed (0x0A). A Find
				// result at or beyond Size means no line feed remains.
				if(ConnectionMode.UDPListener != mode &&
					ConnectionMode.TCPListener != mode)
				{
					ushort lf = _fullStream.Find((byte)10);
						                        
                    while (lf < _fullStream.Size)
                    {
                        ushort LF_LN, LF_LEN;
                        // LF_LEN counts the line including its line feed and is what the cursor
                        // advances by; LF_LN is the message length without it. Example: Current 10
                        // and a line feed at 14 give LF_LEN 5 and LF_LN 4.
                        LF_LN = LF_LEN = (ushort)(lf - _fullStream.Current + 1);
                        LF_LN--;

                        // a timestamp may contain a line feed; if so the message ends two bytes later
                        if (LF_LN >= 7 && _fullStream.Buffer[_fullStream.Current + LF_LN - 7] == 20)
                        {
                            // If the two extra bytes are not yet buffered, the loop ends and the
                            // message is left for the tail handling below.
                            if (LF_LN + 2 < _fullStream.RemSize)
                            {
                                LF_LN += 2;
                                LF_LEN += 2;
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Trailing carriage returns (0x0D) are trimmed from the message length,
                        // never below zero; LF_LEN is untouched, so they are still skipped.
                        while (LF_LN != 0 && (LF_LN < _fullStream.RemSize && _fullStream.Buffer[(_fullStream.Current + LF_LN) - 1] == 13))
                        {
                            LF_LN--;
                        }
                    
                        
						 // A zero length means the line held nothing but a line feed or carriage
						 // returns.
						 if(LF_LN > 0)
						{
                            // check for timestamp before message line feed; if present strip timestamp from end of message
						    DateTime timestamp = DateTime.MinValue;

						    // a 0x14 nine bytes before the message end marks a trailing timestamp
						    if (LF_LN > 9 && (_fullStream.Buffer[_fullStream.Current + LF_LN - 9] == 20))
                            {
								// The nine timestamp bytes are cut from the message, but LF_LEN
								// still covers them, so the cursor moves past them. Example: LF_LN
								// 30 with 0x14 at offset 21 leaves a 21-byte message.
								timestamp = ExtractTimestamp(_fullStream.Buffer, _fullStream.Current + LF_LN - 9);
								LF_LN = (ushort)(LF_LN - 9);
							}

						    velroria.Parser.Stream messageFromFeed = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, LF_LN);
                
                            if (messageFromFeed != null && messageFromFeed.Size > 0)
                            {
                                // add timestamp to message if present
                                if (timestamp != DateTime.MinValue) { messageFromFeed.Timestamp = timestamp; }

						        OnReceive(new velroria.Net.ReceiveEventArgs(messageFromFeed));
                            }
						    else
                            {
                                messageFromFeed = null;
                            }

                            // Stops when the cursor cannot advance by the full line length.
                            if (!_fullStream.MoveCurrent(LF_LEN))
                            {
                                break;
                            }

                            lf = _fullStream.Find((byte)10);
						}
						else 
                        {
                            // there is no full message yet, and there was no start of
							// a message in the data stream, so discard the data received
							// and wait for more.
							if(_fullStream.RemSize == 0) 
							{
                                // Nothing remains, so the buffer is dropped.
                                _fullStream = null;
								break;
							}

							// move the current pointer forward one place to
							// avoid re-reading the line feed just received.

                            _fullStream.MoveCurrent(1);
                            lf = _fullStream.Find((byte)10);

						}                      
					}
				}

				// Tail handling for bytes left after the line loop, or for all buffered bytes in
				// listener modes.
				if(_fullStream != null && _fullStream.RemSize > 0)
				{
					if(_fullStream.RemSize < _fullStream.Size)
					{
						// Rebuilds the buffer so it holds only the unread bytes, making Size equal
						// to RemSize.
						_fullStream = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, _fullStream.RemSize);
					}

					// A UDP client delivers the leftover bytes as one message even without a
					// closing line feed, then starts empty for the next datagram.
					if(ConnectionMode.UDPClient == mode)
					{
						_fullStream.Current = 0;
						OnReceive(new velroria.Net.ReceiveEventArgs(_fullStream));
						_fullStream = null;
					}
                    else if (ConnectionMode.TCPListener == mode || ConnectionMode.UDPListener == mode)
				    {                        
						// Listener modes: each frame runs from an SOH byte (0x01) to the next ETX
						// byte (0x03), and the loop emits frames until none is complete.
						while(_fullStream != null && _fullStream.RemSize > 0)
						{
							ushort start = _fullStream.Find((byte)1); // start-of-packet delimeter (SOH)

							// With no SOH left, all buffered bytes are discarded.
							if(start < _fullStream.Size)
							{
								_fullStream.Current = start;
								ushort end = _fullStream.Find((byte)3); // ETX (end of text) in TCP/UDP-Head

								// Check for 0x14 while searching for 0x03 delimiter. 
								bool timestampFollows = (end < _fullStream.Size && ConnectionMode.TCPListener == mode && end + 9 >= _fullStream.Size) ? ((end == _fullStream.Size- 1) ? false : ((_fullStream.Buffer[end + 1] == 20) ? false : true )) : end < _fullStream.Size;
								
								// timestampFollows is true when a frame can be emitted now. For a
								// TCP listener whose ETX lies fewer than ten bytes from the buffer
								// end, it is false if the ETX is the last byte or is followed by
								// 0x14, so a possibly split timestamp waits for more data.
								// Otherwise it is simply whether an ETX was found. Example: Size
								// 20 with ETX at 15 followed by 0x14 gives false.
								if(timestampFollows)
								{
									// find the last start-of-packet before the end delimiter
									ushort curpos = _fullStream.FindLast(1, (ushort)(_fullStream.Current + 1), end);
									
									// Another SOH between start and ETX means the bytes before it
									// belong to no complete frame; they are skipped, and traced
									// when warnings are enabled.
									if (curpos < end)
									{
										if (((curpos - start) >= 1) && (velroria.Connection.TraceWarnings))
										{
											Trace.TraceWarning("Invalid data found in feed ({0} bytes, start pos={1}, packet len={2}): {3}", 
												curpos - start, start, _fullStream.Size, Encoding.ASCII.GetString(_fullStream.Buffer, start, curpos - start));
										}

										start = curpos;
										_fullStream.Current = start;
									}

									DateTime timestamp = DateTime.MinValue;
									bool havetimestamp = false;

									if(ConnectionMode.UDPListener == mode || ConnectionMode.TCPListener == mode)
									{
										// at the time when a complete message has been received, then the 6-byte timestamp (optional) is checked.
										if((end < _fullStream.Size - 9) && (20 == _fullStream.Buffer[end + 1]))
										{
											// The timestamp check needs all nine bytes after ETX
											// to be in the buffer, the first being 0x14. Each date
											// field carries 0x40 plus its value in the low six
											// bits, and the range tests admit month 1 to 12, day 1
											// to 31, hour 0 to 23, and minute and second 0 to 59.
											// Milliseconds are two little-endian bytes capped at
											// 999. Example: a month byte 0x43 (67) gives month 3.
											havetimestamp = true;
											ushort y = _fullStream.Buffer[end + 2];
											byte M = _fullStream.Buffer[end + 3], D = _fullStream.Buffer[end + 4], H = _fullStream.Buffer[end + 5], m = _fullStream.Buffer[end + 6], s = _fullStream.Buffer[end + 7];
											ushort u = (ushort)((_fullStream.Buffer[end + 9] << 8) + _fullStream.Buffer[end + 8]);

											if(u > 999) u = 999;
											if( (y >= 64) && (M > 64) && (M < 77) && (D > 64) && (D < 96) &&
												(H >= 64) && (H < 88) && (m >= 64) && (m < 124) && (s >= 64) && (s < 124))
											{
												try
												{
													y = (ushort)(2000 + (y & 0x3F));
													// Bytes that pass the ranges can still form an
													// impossible date, such as day 31 in a 30-day month;
													// the constructor then throws and the timestamp
													// stays unset.
													timestamp = new DateTime(y, M&0x3F, D&0x3F, H&0x3F, m&0x3F, s&0x3F, u);
												}
												catch
												{
													timestamp = DateTime.MinValue;
												}
											}
										}
									}

									// The frame length includes both SOH and ETX. Example: start 4
									// and end 20 give 17 bytes.
									ushort len = (ushort)(end - start + 1);
									velroria.Parser.Stream message = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, len);

									if(havetimestamp)
									{
										// A valid timestamp is attached and its nine bytes
										// skipped. An invalid one is skipped too when the byte
										// after it is an SOH or the buffer ends there; otherwise
										// parsing resumes just after ETX.
										if(timestamp != DateTime.MinValue)
										{
											message.Timestamp = timestamp;
											end += 9;
										}
										else if(end + 10 >= _fullStream.Size || 1 == _fullStream.Buffer[end + 10])
										{
											if(Connection.TraceWarnings)
											{
												string s = "0x";
												for(int i = 1; i < 10; ++i)
												{
													s += string.Format("{0:X2}", _fullStream.Buffer[end+i]);
												}

												Trace.TraceWarning("Invalid message timestamp (pos={0:d4}, len={1:d4}: {2}", end + 1, _fullStream.Size, s);
											}
											end += 9;
										}
									}

									if(message != null && message.Size > 0)
									{
										OnReceive(new velroria.Net.ReceiveEventArgs(message));
									}
									else
									{
										message = null;
									}

									// The next search starts after the frame and any skipped
									// timestamp.
									_fullStream.Current = (ushort)(end +1);
								}
								else
								{

									// no home found so keep data as is
									velroria.Parser.Stream remainder = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, _fullStream.RemSize);

									// Without a complete frame a TCP listener keeps the unread
									// bytes for the next chunk, while a UDP listener discards
									// them.
									if(ConnectionMode.TCPListener == mode)
									{
										_fullStream = remainder;
										break;
									}
									else
									{
										_fullStream = null;
									}
								}
							}
							else
							{
								_fullStream = null;
							}
						}
					}   
                    else
                    {
						// Any other mode drops the bytes after the last complete line.
						_fullStream = null;
					}
				}
			}
		}

		/// <summary>
		/// Reads a nine-byte timestamp at offset, where the first byte must be 0x14, using the same
		/// field encoding and ranges as the listener path. Returns DateTime.MinValue when the bytes
		/// are missing, out of range or form no valid date.
		/// </summary>
		protected DateTime ExtractTimestamp(byte[] buffer, int offset)
		{
			DateTime timestamp = DateTime.MinValue;
			
			if(buffer.Length >= offset + 9 && 20 == buffer[offset])
			{
				ushort y = (ushort)buffer[offset + 1];
				byte M = buffer[offset + 2], D = buffer[offset + 3], H = buffer[offset + 4], m = buffer[offset + 5], s = buffer[offset + 6];
				ushort u = (ushort)((buffer[offset + 8] << 8) + buffer[offset + 7]);

				if(u > 999) u = 999;
				if( (y >= 64) && (M > 64) && (M < 77) && (D > 64) && (D < 96) &&
					(H >= 64) && (H < 88) && (m >= 64) && (m < 124) && (s >= 64) && (s < 124))
				{
					try
					{
						y = (ushort)(2000 + (y & 0x3F));
						timestamp = new DateTime(y, M&0x3F, D&0x3F, H&0x3F, m&0x3F, s&0x3F, u);
					}
					catch
					{
						timestamp = DateTime.MinValue;
					}
				}
			}

			return timestamp;
		}


		/// <summary>
		/// TIMESTAMP-UNAWARE CLIENT 
		/// 
		/// Buffers and separates individual messages in file or client connection
		/// based on incoming data. 
		/// 
		/// Complete messages (based on connection type and timestamp) are queued for
		/// the client thread.
		/// 
		/// Partial or incomplete messages are held until data is received to find
		/// the next message start.
		/// </summary>
		/// <param name="stream"></param>
		protected void ProcessIncomingDataPreClientTS(velroria.Parser.Stream stream)
		{
			// Same parsing as ProcessIncomingData, except that line mode neither looks for a line
			// feed inside a timestamp nor strips or attaches a trailing timestamp; the listener
			// framing is identical.
			lock(_incomingDataLock)
			{
				if(0 == stream.Size || stream.Size > 32768)
				{
					_fullStream = null;
				    return;
				}
				else if(_fullStream == null)
				{
					_fullStream = stream;
					stream = null;
				}
				else
				{
					_fullStream.Append(stream);
					stream = null;
				}	

				ConnectionMode mode = _activeMode;
																	
				if(ConnectionMode.UDPListener != mode &&
					ConnectionMode.TCPListener != mode)
				{
					ushort lf = _fullStream.Find((byte)10);
						                        
                    while (lf < _fullStream.Size)
                    {
                        ushort LF_LN, LF_LEN;
                        LF_LN = LF_LEN = (ushort)(lf - _fullStream.Current + 1);
                        LF_LN--;
                        while (LF_LN != 0 && (LF_LN < _fullStream.RemSize && _fullStream.Buffer[(_fullStream.Current + LF_LN) - 1] == 13))
                        {
                            LF_LN--;
                        }
                    
                        
						 if(LF_LN > 0)
						{
						    velroria.Parser.Stream messageFromFeed = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, LF_LN);
                
                            if (messageFromFeed != null && messageFromFeed.Size > 0)
                            {
						        OnReceive(new velroria.Net.ReceiveEventArgs(messageFromFeed));
                            }
						    else
                            {
                                messageFromFeed = null;
                            }

                            if (!_fullStream.MoveCurrent(LF_LEN))
                            {
                                break;
                            }

                            lf = _fullStream.Find((byte)10);
						}
						else 
                        {
                            // there is no full message yet, and there was no start of
							// a message in the data stream, so discard the data received
							// and wait for more.
							if(_fullStream.RemSize == 0) 
							{
                                _fullStream = null;
								break;
							}

							// move the current pointer forward one place to
							// avoid re-reading the line feed just received.

                            _fullStream.MoveCurrent(1);
                            lf = _fullStream.Find((byte)10);

						}                      
					}
				}

				if(_fullStream != null && _fullStream.RemSize > 0)
				{
					if(_fullStream.RemSize < _fullStream.Size)
					{
						_fullStream = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, _fullStream.RemSize);
					}

					if(ConnectionMode.UDPClient == mode)
					{
						_fullStream.Current = 0;
						OnReceive(new velroria.Net.ReceiveEventArgs(_fullStream));
						_fullStream = null;
					}
                    else if (ConnectionMode.TCPListener == mode || ConnectionMode.UDPListener == mode)
				    {                        
						while(_fullStream != null && _fullStream.RemSize > 0)
						{
							ushort start = _fullStream.Find((byte)1); // start-of-packet delimeter (SOH)

							if(start < _fullStream.Size)
							{
								_fullStream.Current = start;
								ushort end = _fullStream.Find((byte)3); // ETX (end of text) in TCP/UDP-Head

								// Check for 0x14 while searching for 0x03 delimiter. 
								bool timestampFollows = (end < _fullStream.Size && ConnectionMode.TCPListener == mode && end + 9 >= _fullStream.Size) ? ((end == _fullStream.Size- 1) ? false : ((_fullStream.Buffer[end + 1] == 20) ? false : true )) : end < _fullStream.Size;
								
								if(timestampFollows)
								{
									// find the last start-of-packet before the end delimiter
									ushort curpos = _fullStream.FindLast(1, (ushort)(_fullStream.Current + 1), end);
									
									if (curpos < end)
									{
										if (((curpos - start) >= 1) && (velroria.Connection.TraceWarnings))
										{
											Trace.TraceWarning("Invalid data found in feed ({0} bytes, start pos={1}, packet len={2}): {3}", 
												curpos - start, start, _fullStream.Size, Encoding.ASCII.GetString(_fullStream.Buffer, start, curpos - start));
										}

										start = curpos;
										_fullStream.Current = start;
									}

									DateTime timestamp = DateTime.MinValue;
									bool havetimestamp = false;

									if(ConnectionMode.UDPListener == mode || ConnectionMode.TCPListener == mode)
									{
										// at the time when a complete message has been received, then the 6-byte timestamp (optional) is checked.
										if((end < _fullStream.Size - 9) && (20 == _fullStream.Buffer[end + 1]))
										{
											havetimestamp = true;
											ushort y = _fullStream.Buffer[end + 2];
											byte M = _fullStream.Buffer[end + 3], D = _fullStream.Buffer[end + 4], H = _fullStream.Buffer[end + 5], m = _fullStream.Buffer[end + 6], s = _fullStream.Buffer[end + 7];
											ushort u = (ushort)((_fullStream.Buffer[end + 9] << 8) + _fullStream.Buffer[end + 8]);

											if(u > 999) u = 999;
											if( (y >= 64) && (M > 64) && (M < 77) && (D > 64) && (D < 96) &&
												(H >= 64) && (H < 88) && (m >= 64) && (m < 124) && (s >= 64) && (s < 124))
											{
												try
												{
													y = (ushort)(2000 + (y & 0x3F));
													timestamp = new DateTime(y, M&0x3F, D&0x3F, H&0x3F, m&0x3F, s&0x3F, u);
												}
												catch
												{
													timestamp = DateTime.MinValue;
												}
											}
										}
									}

									ushort len = (ushort)(end - start + 1);
									velroria.Parser.Stream message = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, len);

									if(havetimestamp)
									{
										if(timestamp != DateTime.MinValue)
										{
											message.Timestamp = timestamp;
											end += 9;
										}
										else if(end + 10 >= _fullStream.Size || 1 == _fullStream.Buffer[end + 10])
										{
											if(Connection.TraceWarnings)
											{
												string s = "0x";
												for(int i = 1; i < 10; ++i)
												{
													s += string.Format("{0:X2}", _fullStream.Buffer[end+i]);
												}

												Trace.TraceWarning("Invalid message timestamp (pos={0:d4}, len={1:d4}: {2}", end + 1, _fullStream.Size, s);
											}
											end += 9;
										}
									}

									if(message != null && message.Size > 0)
									{
										OnReceive(new velroria.Net.ReceiveEventArgs(message));
									}
									else
									{
										message = null;
									}

									_fullStream.Current = (ushort)(end +1);
								}
								else
								{

									// no home found so keep data as is
									velroria.Parser.Stream remainder = new velroria.Parser.Stream(_fullStream.Buffer, _fullStream.Current, _fullStream.RemSize);

									if(ConnectionMode.TCPListener == mode)
									{
										_fullStream = remainder;
										break;
									}
									else
									{
										_fullStream = null;
									}
								}
							}
							else
							{
								_fullStream = null;
							}
						}
					}   
                    else
                    {
						_fullStream = null;
					}
				}
			}
		}

		public FeedConnector()
		{
		}
	}
}
