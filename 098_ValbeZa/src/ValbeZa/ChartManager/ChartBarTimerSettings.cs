/*
 * Holds the visibility, dock position and style of a chart bar timer as an XML-serializable
 * settings object. Equality and hashing use all three backing fields, and both Clone methods
 * return the same MemberwiseClone copy.
 */
using ValbeZa.Plugins;
using DRASALIA;
using static DRASALIA.ChartBarTimer;
using System;
using System.Xml.Serialization;

#nullable disable
namespace ValbeZa.ChartManager
{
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
        return this._isVisible;
      }
      set
      {
        this._isVisible = value;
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
        this._position = value;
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
        this._style = value;
      }
    }

    public ChartBarTimerSettings()
    {
    }

    /// <summary>
    /// Compares the three backing fields directly and does not null-check other, so Equals(object)
    /// calls it only after ruling out null and a different type.
    /// </summary>
    protected bool Equals(ChartBarTimerSettings other)
    {
      return this._isVisible == other._isVisible && this._position == other._position && this._style == other._style;
    }

    /// <summary>
    /// Mixes the fields with multiply-by-397 and XOR, where a visible timer contributes 1 and a
    /// hidden one 0; for example visible, position 2 and style 1 give (397 ^ 2) * 397 ^ 1 = 399 *
    /// 397 ^ 1 = 158402.
    /// </summary>
    public override int GetHashCode()
    {
      return (this._isVisible.GetHashCode() * 397 ^ (int) this._position) * 397 ^ (int) this._style;
    }

    public ChartBarTimerSettings Clone()
    {
      return (ChartBarTimerSettings) this.MemberwiseClone();
    }

    object ICloneable.Clone()
    {
      return (object) this.Clone();
    }

    /// <summary>
    /// Requires the exact same runtime type, so an instance of a derived class never equals a plain
    /// ChartBarTimerSettings.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      if (this == obj)
        return true;
      return obj.GetType() == this.GetType() && this.Equals((ChartBarTimerSettings) obj);
    }
  }
}
