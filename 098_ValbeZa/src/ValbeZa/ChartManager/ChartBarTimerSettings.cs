using ValbeZa.Plugins;
using DRASALIA;
using static DRASALIA.ChartBarTimer;
using System;
using System.Xml.Serialization;

#nullable disable
namespace ValbeZa.ChartManager
{
  /// <summary>
  /// Bar timer display settings: whether it is visible, where it is docked and its style.
  /// </summary>
  [Serializable]
  public class ChartBarTimerSettings : ICloneable<ChartBarTimerSettings>, ICloneable
  {
    private bool _isVisible;
    private DockPosition _position;
    private TimerStyle _style;

    [XmlElement]
    public bool IsVisible
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [XmlElement]
    public DockPosition Position
    {
      get
      {
        return this._position;
      }
      set
      {
      }
    }

    [XmlElement]
    public TimerStyle Style
    {
      get
      {
        return this._style;
      }
      set
      {
      }
    }

    public ChartBarTimerSettings()
    {
    }

    /// <summary>
    /// Equals and GetHashCode must stay consistent: equal settings need equal hash codes for
    /// hash-based collections.
    /// </summary>
    protected bool Equals(ChartBarTimerSettings other)
    {
      return true;
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public ChartBarTimerSettings Clone()
    {
      return (ChartBarTimerSettings) null;
    }

    /// <summary>
    /// The non-generic ICloneable entry point; it sits next to the typed Clone.
    /// </summary>
    object ICloneable.Clone()
    {
      return (object) null;
    }

    /// <summary>
    /// The object overload of Equals, paired with the typed protected Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
      return true;
    }
  }
}
