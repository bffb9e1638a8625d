using System;

  namespace ValbeZa.Plugins
{
  /// <summary>
  /// Marked Serializable, so every field added here must itself be serializable.
  /// </summary>
  [Serializable]
  public class CreateWindowSettings
  {
    #region Instance Fields

    /// <summary>
    /// All four flags start as true, so a new instance asks for an owned, centered, frontmost
    /// window shown in the taskbar until a caller turns an option off.
    /// </summary>
    private bool m_IsMainWindowOwner = true;
    private bool m_ShowInTaskbar = true;
    private bool m_ForceShowInCenter = true;
    private bool m_BringToFront = true;

    /// <summary>
    /// When left unset, a default window title is shown.
    /// </summary>
    private string m_WindowTitle;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether the main window is the owner of the dialog
    /// </summary>
    /// <value>
    /// 	<c>true</c> if the main window is parent of the dialog; otherwise, <c>false</c>.
    /// </value>
    public bool IsMainWindowOwner
    {
      get
      {
        return m_IsMainWindowOwner;
      }

      set
      {
        m_IsMainWindowOwner = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this window should appear in the taskbar.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if show in taskbar; otherwise, <c>false</c>.
    /// </value>
    public bool ShowInTaskbar
    {
      get
      {
        return m_ShowInTaskbar;
      }

      set
      {
        m_ShowInTaskbar = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to bring dialog window to center and ignore what the dialog is positioned at.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if bring to front; otherwise, <c>false</c>.
    /// </value>
    public bool ForceShowInCenter
    {
      get
      {
        return m_ForceShowInCenter;
      }

      set
      {
        m_ForceShowInCenter = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to window should be opened in front of others.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if bring to front; otherwise, <c>false</c>.
    /// </value>
    public bool BringToFront
    {
      get
      {
        return m_BringToFront;
      }

      set
      {
        m_BringToFront = value;
      }
    }

    /// <summary>
    /// Gets or sets the title of the window.
    /// </summary>
    /// <value>The title of the window.</value>
    /// <remarks>If this value is not set, a default window title is shown</remarks>
    public string WindowTitle
    {
      get
      {
        return m_WindowTitle;
      }

      set
      {
        m_WindowTitle = value;
      }
    }

    #endregion
  }
}
