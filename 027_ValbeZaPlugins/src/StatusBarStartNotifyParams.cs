using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
  /// <summary>
  /// Options for a blinking status-bar notice: caption, description, blink color, blink period and
  /// an optional callback.
  /// </summary>
  public class StatusBarStartNotifyParams
  {
    private string m_Caption;
    private string m_Description;
    private Color m_BackColor;
    private TimeSpan m_BlinkPeriod;
    /// <summary>
    /// The callback runs on the timer thread, not the UI thread, so marshal through Control.Invoke
    /// before touching any form or control.
    /// </summary>
    private Action m_Callback;

    /// <summary>
    /// Text to show in the status bar, blinking period
    /// </summary>
    public string Caption
    {
      get
      {
        return m_Caption;
      }

      set
      {
        m_Caption = value;
      }
    }

    /// <summary>
    /// Notify description of the task.
    /// </summary>
    public string Description
    {
      get
      {
        return m_Description;
      }

      set
      {
        m_Description = value;
      }
    }

    /// <summary>
    /// Blink back color.
    /// </summary>
    public Color BackColor
    {
      get
      {
        return m_BackColor;
      }

      set
      {
        m_BackColor = value;
      }
    }

    /// <summary>
    /// Trial blink period.
    /// </summary>
    public TimeSpan BlinkPeriod
    {
      get
      {
        return m_BlinkPeriod;
      }

      set
      {
        m_BlinkPeriod = value;
      }
    }

    /// <summary>
    /// You may define an notification callback handler via this property.
    /// 
    /// Warning! This handler will be called within the timer thread, NOT in the UI thread!
    /// </summary>
    public Action Callback
    {
      get
      {
        return m_Callback;
      }

      set
      {
        m_Callback = value;
      }
    }
  }
}
