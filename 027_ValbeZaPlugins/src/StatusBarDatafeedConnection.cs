namespace ValbeZa.Plugins
{
  /// <summary>
  /// Immutable snapshot of one feed connection's name and status for the status bar. As a struct it
  /// is copied on assignment, and default(StatusBarDatafeedConnection) has a null name.
  /// </summary>
  public struct StatusBarDatafeedConnection
  {
    private readonly string m_ConnectionName;
    private readonly DatafeedConnectionStatus m_Status;

    /// <summary>
    /// Initializes a new instance of the <see cref="StatusBarDatafeedConnection"/> struct.
    /// </summary>
    /// <param name="connectionName">The name of the connection.</param>
    /// <param name="status">The status.</param>
    public StatusBarDatafeedConnection(string connectionName, DatafeedConnectionStatus status)
    {
      m_ConnectionName = connectionName;
      m_Status = status;
    }

    /// <summary>
    /// Gets the name of the connection.
    /// </summary>
    /// <value>The name of the connection.</value>
    public string ConnectionName
    {
      get
      {
        return m_ConnectionName;
      }
    }

    /// <summary>
    /// Gets the status.
    /// </summary>
    /// <value>The status.</value>
    public DatafeedConnectionStatus Status
    {
      get
      {
        return m_Status;
      }
    }
  }
}
