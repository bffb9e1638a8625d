using System;
using System.Net;
using System.IO;

namespace velroria.Historical.Client
{
  /// <summary>
  /// Keeps state for a particular HTTP request to the velroria Historical Client Services API
  /// </summary>
  internal class HttpState
  {
    /// <summary>
    /// The number of times to re-request the amount of data we have
    /// received so far before treating it as an error condition.
    /// </summary>
    public ushort LastByteRetries = 3;

    /// <summary>
    /// Only the request is set here; response, stream, buffer and event args start null until
    /// assigned.
    /// </summary>
    public HttpState( HttpWebRequest request )
    {
      this.Request = request;
    }

    public HttpWebRequest Request;
    public HttpWebResponse Response;

    public Stream Stream;
    public byte[] Buffer;
    public bool Cancel;

    public byte LastByte;

    /// <summary>
    /// Holds the arguments passed to listeners, whose Cancel flag can stop processing.
    /// </summary>
    public NewRecordEventArgs EventArgs;
  } 
}
