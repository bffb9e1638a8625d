/*
 * Holds the settings and live state of one terminal connection: host, timeout, retry count, and
 * connected, logged-in and close-on-disconnect flags. Each accessor only reads or writes its
 * field, with no checks, locking or link between fields.
 */
namespace Connection.Options
{
  internal class TerminalConnection
  {
    private string host;
    /// <summary>
    /// Stored exactly as given: no unit or range is enforced here, so zero or negative values pass
    /// through unchanged.
    /// </summary>
    private int timeout;
    private int retryCount;
    private bool connected;
    /// <summary>
    /// Kept apart from connected: SetConnected(false) does not clear it.
    /// </summary>
    private bool loggedIn;
    private bool closeOnDisconnect;

    public string Host
    {
      get
      {
        return this.host;
      }
      set
      {
        this.host = value;
      }
    }

    public int GetRetryCount()
    {
      return this.retryCount;
    }

    public void SetRetryCount(int value)
    {
      this.retryCount = value;
    }

    public int GetTimeout()
    {
      return this.timeout;
    }

    public void SetTimeout(int value)
    {
      this.timeout = value;
    }

    public bool IsConnected()
    {
      return this.connected;
    }

    public void SetConnected(bool value)
    {
      this.connected = value;
    }

    public bool IsLoggedIn()
    {
      return this.loggedIn;
    }

    public void SetLoggedIn(bool value)
    {
      this.loggedIn = value;
    }

    public bool CloseOnDisconnect
    {
      get
      {
        return this.closeOnDisconnect;
      }
      set
      {
        this.closeOnDisconnect = value;
      }
    }
  }
}
