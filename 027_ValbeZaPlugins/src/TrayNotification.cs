using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
  /// <summary>
  /// Tray notice with an id, text, lifetime and a click action that receives the notice itself.
  /// </summary>
  public class TrayNotification : ITrayNotification
  {
    #region Instance Fields

    private readonly TimeSpan m_Expiry;
    private readonly Action<ITrayNotification> m_Action;
    private readonly string m_Content;
    private readonly string m_Id;
    /// <summary>
    /// Sound and Tag are the only settable members. Id, content, expiry and action are readonly and
    /// fixed at construction.
    /// </summary>
    private ISoundSettings m_Sound;
    private object m_Tag;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="TrayNotification"/> class.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <param name="content">The content.</param>
    /// <param name="expiry">The expiry.</param>
    /// <param name="action">The action.</param>
    public TrayNotification(string id, string content, TimeSpan expiry, Action<ITrayNotification> action)
    {

    }

    #endregion


    #region ITrayNotification Members

    public string Id
    {
      get
      {
        return null;
      }
    }

    public string Content
    {
      get
      {
        return null;
      }
    }

    public ISoundSettings Sound
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// Gets or sets the tag.
    /// </summary>
    /// <value>The tag.</value>
    public object Tag
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// Checks, at checkTime, whether a notice shown at showTime has outlived its expiry.
    /// </summary>
    public bool Expiry(DateTime showTime, DateTime checkTime)
    {
      return true;
    }

    public bool Click()
    {
      return true;
    }

    #endregion
  }
}
