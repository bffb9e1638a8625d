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
      m_Id = id;
      m_Content = content;
      m_Expiry = expiry;
      m_Action = action;
    }

    #endregion


    #region ITrayNotification Members

    public string Id
    {
      get
      {
        return m_Id;
      }
    }

    public string Content
    {
      get
      {
        return m_Content;
      }
    }

    public ISoundSettings Sound
    {
      get
      {
        return m_Sound;
      }
      set
      {
        m_Sound = value;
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
        return m_Tag;
      }
      set
      {
        m_Tag = value;
      }
    }

    /// <summary>
    /// Checks, at checkTime, whether a notice shown at showTime has outlived its expiry.
    /// </summary>
    public bool Expiry(DateTime showTime, DateTime checkTime)
    {
      return checkTime - showTime >= m_Expiry;
    }

    /// <summary>
    /// Runs the click action; false when the notice has none.
    /// </summary>
    public bool Click()
    {
      if (m_Action == null)
        return false;
      m_Action(this);
      return true;
    }

    #endregion
  }
}
