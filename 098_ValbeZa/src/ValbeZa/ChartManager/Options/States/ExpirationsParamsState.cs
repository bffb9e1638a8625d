/*
 * Three integer settings for a range of option expirations, grouped under "Main Parameters" for a
 * property grid: a count of expirations, plus From and To, which their descriptions give as day
 * offsets added to today. Each getter reads its own private field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ValbeZa.ChartManager.Options.States
{
  [System.Serializable]
  public class ExpirationsParamsState
  {
    /// <summary>
    /// DefaultValue only tells a property grid which value to show as unchanged and to reset to; it
    /// does not initialize the field.
    /// </summary>
    [System.ComponentModel.DisplayName(@"Expiration count")]
    [System.ComponentModel.Category(@"Main Parameters")]
    [System.ComponentModel.DefaultValue(5)]
    [System.ComponentModel.Description("Expiration count")]
    public int Count
    {
      get
      {
        return this._count;
      }
      set
      {
      }
    }

    [System.ComponentModel.DefaultValue(0)]
    [System.ComponentModel.Category(@"Main Parameters")]
    [System.ComponentModel.DisplayName(@"From days count")]
    [System.ComponentModel.Description("Start date: today + count of days")]
    public int From
    {
      get
      {
        return this._from;
      }
      set
      {
      }
    }

    [System.ComponentModel.DefaultValue(5)]
    [System.ComponentModel.Category(@"Main Parameters")]
    [System.ComponentModel.DisplayName(@"To days count")]
    [System.ComponentModel.Description("End date: today + count of days")]
    public int To
    {
      get
      {
        return this._to;
      }
      set
      {
      }
    }

    private int _count;

    private int _from;

    private int _to;
  }
}
