/*
 * Holds two percentage values for a chart price scale, serialized as XML attributes. It offers a
 * typed Clone alongside the explicit non-generic ICloneable.Clone.
 */
using ValbeZa.Plugins;
using System;
using System.Xml.Serialization;

#nullable disable
namespace ValbeZa.ChartManager
{
  public class PriceScaleParams : ICloneable<PriceScaleParams>, ICloneable
  {
    private double _meanDiffPercent;
    private double _scopePercent;

    [XmlAttribute]
    public double MeanDiffPercent
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    [XmlAttribute]
    public double ScopePercent
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    public PriceScaleParams Clone()
    {
      return (PriceScaleParams) null;
    }

    /// <summary>
    /// Explicit implementation, reachable only through an ICloneable reference.
    /// </summary>
    object ICloneable.Clone()
    {
      return (object) null;
    }

    public PriceScaleParams()
    {
    }
  }
}
