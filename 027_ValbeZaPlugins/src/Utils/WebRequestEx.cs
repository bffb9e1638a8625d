/*
 * Asynchronous HTTP helper built on WebRequest. Every BeginRequest overload funnels into the one
 * that constructs a WebRequestAsyncResultImpl. That object starts the request at once and chains
 * callbacks (request stream, body write, response, repeated reads) that copy the body into an
 * output stream. A failure at any step is stored and ends the chain through Complete, which
 * signals the wait handle and invokes the caller's callback. The EndRequestAs methods block until
 * then, rethrow a stored error as WebException, and read the output stream as a stream, string or
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Security;
using System.Threading;

namespace ValbeZa.Plugins.Utils
{
	public partial class WebRequestEx
	{
		public const string HttpMethodGet = "GET";
		public const string HttpMethodPost = "POST";

		#region Methods

		public IWebRequestAsyncResult BeginRequest(Uri uri, AsyncCallback callback, object state)
		{
			return BeginRequest(uri, (ICredentials)null, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, ICredentials credentials, AsyncCallback callback, object state)
		{
			return BeginRequest(uri, null, credentials, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, NameValueCollection headers, AsyncCallback callback, object state)
		{
			return BeginRequest(uri, headers, (ICredentials)null, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, NameValueCollection headers, ICredentials credentials, AsyncCallback callback, object state)
		{
			// Without a body the request is a GET.
			return BeginRequest(uri, HttpMethodGet, headers, credentials, null, null, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, byte[] postData, AsyncCallback callback, object state)
		{
			return BeginRequest(uri, (NameValueCollection)null, postData, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, ICredentials credentials, byte[] postData, AsyncCallback callback, object state)
		{
			return BeginRequest(uri, null, credentials, postData, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, NameValueCollection headers, byte[] postData, AsyncCallback callback, object state)
		{
			return BeginRequest(uri, headers, null, postData, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, NameValueCollection headers, ICredentials credentials, byte[] postData, AsyncCallback callback, object state)
		{
			// Supplying postData makes the request a POST, even when the array is empty.
			return BeginRequest(uri, HttpMethodPost, headers, credentials, postData, null, callback, state);
		}

		public IWebRequestAsyncResult BeginRequest(Uri uri, string method, NameValueCollection headers, ICredentials credentials, byte[] postData, Stream outStream, AsyncCallback callback, object state)
		{
			// The request is already under way when this returns. The returned object is what the
			// EndRequestAs methods later wait on.
			return new WebRequestAsyncResultImpl(uri, method, headers, credentials, postData, outStream, callback, state);
		}

		public Stream EndRequestAsStream(IAsyncResult ar)
		{
			return GetResponseStream(ar);
		}

		public string EndRequestAsString(IAsyncResult ar)
		{
			return EndRequestAsString(ar, null);
		}

		public string EndRequestAsString(IAsyncResult ar, Encoding encoding)
		{
			return ReadToEnd(EndRequestAsStream(ar), encoding);
		}

		public byte[] EndRequestAsBytes(IAsyncResult ar)
		{
			return ReadToEnd(EndRequestAsStream(ar));
		}

		#endregion

		#region Helper Methods
	
		/// <summary>
		/// Only results created by BeginRequest can be ended here; any other IAsyncResult fails the
		/// cast.
		/// </summary>
		private static Stream GetResponseStream(IAsyncResult ar)
		{
			return ((IWebRequestAsyncResult)ar).GetResponseStream();
		}

		private static string ReadToEnd(Stream stream, Encoding encoding)
		{
			// Disposing the reader also disposes the stream. With no encoding given, StreamReader
			// defaults to UTF-8 and detects a byte order mark.
			using (var reader = encoding == null ? new StreamReader(stream) : new StreamReader(stream, encoding))
			{
				return reader.ReadToEnd();
			}
		}

		private static byte[] ReadToEnd(Stream stream)
		{
			using (stream)
			using (var buffer = new MemoryStream())
			{
				stream.CopyTo(buffer);
				return buffer.ToArray();
			}
		}

		#endregion

		#region Nested Types

		private sealed class WebRequestAsyncResultImpl : IWebRequestAsyncResult, IAsyncResult, IDisposable
		{
			private readonly WebRequest _request;
			private readonly Stream _outStream;
			private readonly bool _ownsOutStream;
			private readonly byte[] _postData;
			private AsyncCallback _callback;
			private readonly object _state;
			private WebResponse _response;
			private Stream _responseStream;
			private ManualResetEvent _waitHandle;
			private bool _isCompleted;
			private bool _disposed;
			private Exception _error;

			public WebRequestAsyncResultImpl(Uri uri, string method, NameValueCollection headers, ICredentials credentials, byte[] postData, Stream outStream, AsyncCallback callback, object state)
			{
				_postData = postData;
				// When the caller passes no stream, the response is buffered in a MemoryStream
				// that this object owns. Only that owned stream is rewound before being handed
				// out.
				_outStream = outStream ?? new MemoryStream();
				_ownsOutStream = outStream == null;
				_callback = callback;
				_state = state;
				_waitHandle = new ManualResetEvent(false);

				try
				{
					// A failure here, such as an unsupported URI scheme, completes the result
					// inside the constructor. In that case the callback runs before BeginRequest
					// returns.
					_request = CreateRequest(uri, method, headers, credentials);

					if (postData != null)
						BeginWritePostData(postData);
					else
						BeginGetResponse();
				}
				catch (Exception ex)
				{
					_error = ex;
					Complete();
				}
			}

			private WebRequest CreateRequest(Uri uri, string method, NameValueCollection headers, ICredentials credentials)
			{
				var request = WebRequest.Create(uri);
				request.Method = method;

				if (headers != null)
					request.Headers.Add(headers);

				if (credentials != null)
					request.Credentials = credentials;

				return request;
			}

			public object AsyncState
			{
				get { return _state; }
			}

			public WaitHandle AsyncWaitHandle
			{
				[SecuritySafeCritical]
				get { return _waitHandle; }
			}

			public bool CompletedSynchronously
			{
				get { return false; }
			}

			public bool IsCompleted
			{
				get { return _isCompleted; }
			}

			public Exception Error
			{
				get { return _error; }
			}

			private void BeginWritePostData(byte[] data)
			{
				// ContentLength has to be set before the request stream is requested.
				_request.ContentLength = data.Length;
				_request.BeginGetRequestStream(OnGetRequestStream, null);
			}

			private void OnGetRequestStream(IAsyncResult ar)
			{
				try
				{
					var stream = _request.EndGetRequestStream(ar);
					// The request stream travels as the async state, so OnWritePostData can end
					// the write and dispose it.
					stream.BeginWrite(_postData, 0, _postData.Length, OnWritePostData, stream);
				}
				catch (Exception ex)
				{
					_error = ex;
					Complete();
				}
			}

			private void OnWritePostData(IAsyncResult ar)
			{
				try
				{
					// The request stream is closed to finish the body before the response is
					// requested.
					using (var stream = (Stream)ar.AsyncState)
					{
						stream.EndWrite(ar);
					}

					BeginGetResponse();
				}
				catch (Exception ex)
				{
					_error = ex;
					Complete();
				}
			}

			private void BeginGetResponse()
			{
				_request.BeginGetResponse(OnGetResponse, null);
			}

			private void OnGetResponse(IAsyncResult ar)
			{
				try
				{
					_response = _request.EndGetResponse(ar);
					_responseStream = _response.GetResponseStream();

					// One 8192-byte buffer is reused for every read and carried as the async
					// state.
					var buffer = new byte[8192];
					_responseStream.BeginRead(buffer, 0, buffer.Length, OnReadResponse, buffer);
				}
				catch (Exception ex)
				{
					_error = ex;
					Complete();
				}
			}

			private void OnReadResponse(IAsyncResult ar)
			{
				try
				{
					var buffer = (byte[])ar.AsyncState;
					var read = _responseStream.EndRead(ar);

					// EndRead returning 0 marks the end of the body. Each positive read is
					// appended to the output stream and starts the next read.
					if (read > 0)
					{
						_outStream.Write(buffer, 0, read);
						_responseStream.BeginRead(buffer, 0, buffer.Length, OnReadResponse, buffer);
					}
					else
					{
						Complete();
					}
				}
				catch (Exception ex)
				{
					_error = ex;
					Complete();
				}
			}

			public Stream GetResponseStream()
			{
				// Blocks until Complete signals the handle, whether the chain succeeded or failed.
				if (!_isCompleted)
					_waitHandle.WaitOne();

				if (_error != null)
					throw new WebException(_error.Message, _error);

				// A caller-supplied stream is returned at whatever position the writes left it.
				if (_ownsOutStream)
					_outStream.Position = 0;

				return _outStream;
			}

			private void Complete()
			{
				// Complete runs only once; later calls return immediately, so the callback fires a
				// single time.
				if (_isCompleted)
					return;

				if (_responseStream != null)
				{
					_responseStream.Dispose();
					_responseStream = null;
				}

				if (_response != null)
				{
					_response.Close();
					_response = null;
				}

				// The flag and the wait handle are set before the callback, so a callback that
				// calls EndRequestAs reads the result without blocking.
				_isCompleted = true;
				_waitHandle.Set();

				var callback = _callback;
				_callback = null;

				if (callback != null)
					callback(this);
			}

			public void Dispose()
			{
				Dispose(true);
			}

			private void Dispose(bool disposing)
			{
				// Repeated Dispose calls return here. Otherwise the response objects are released
				// as in Complete, and the wait handle is closed as well.
				if (_disposed)
					return;

				_disposed = true;

				if (disposing)
				{
					if (_responseStream != null)
					{
						_responseStream.Dispose();
						_responseStream = null;
					}

					if (_response != null)
					{
						_response.Close();
						_response = null;
					}

					if (_waitHandle != null)
					{
						_waitHandle.Close();
						_waitHandle = null;
					}
				}
			}
		}

		#endregion
	}
}
