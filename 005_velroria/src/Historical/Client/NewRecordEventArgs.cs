using System;
using System.Collections.Generic;

namespace velroria.Historical.Client
{
  /// <summary>
  /// Provides data for the event raised when new records have been parsed.
  /// </summary>
  public class NewRecordEventArgs : EventArgs
  {
    protected bool _cancel;
    protected List<IRecord> _records;

    /// <summary>
    /// Creates a new NewRecordEventArgs instance.
    /// </summary> 
    public NewRecordEventArgs( List<IRecord> records )
    {
      // The list is stored as given, not copied, so listeners and the caller share the same
      // instance.
      _records = records;
      // Processing continues unless a listener sets Cancel to true.
      _cancel = false;
    }

    /// <summary>
    /// The IRecord instances which have been parsed.
    /// </summary>
    public List<IRecord> Records
    {
      get { return _records; }
    }

    /// <summary>
    /// Sets whether or not the DownloadSession should cancel data processing.
    /// </summary>
    public bool Cancel
    {
      get { return _cancel; }
      set { _cancel = value; }
    }
  }
}
