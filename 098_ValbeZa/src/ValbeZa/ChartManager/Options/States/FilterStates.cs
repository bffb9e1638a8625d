/*
 * A serializable holder for a list of filters and an expander state. States is marked for XML as
 * repeated elements and ExpanderState as an attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ValbeZa.Plugins;
using Newtonsoft.Json.Converters;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.ChartManager.Options.States
{
  [System.Serializable]
  public class FilterStates
  {
    [System.Xml.Serialization.XmlElement]
    public readonly List<FilterState> States;

    /// <summary>
    /// Copies the given filters into a new list, so later changes to the caller's collection do not
    /// reach States; a null list throws.
    /// </summary>
    public FilterStates(IEnumerable<FilterState> list)
    {
      this.States = new List<FilterState>(list);
    }

    /// <summary>
    /// Starts with an empty list; XML serializers need this parameterless constructor to create the
    /// object.
    /// </summary>
    public FilterStates()
    {
      this.States = new List<FilterState>();
    }

    [System.Xml.Serialization.XmlAttribute]
    public ExpanderState ExpanderState
    {
      get
      {
        return this._expanderState;
      }
      set
      {
        this._expanderState = value;
      }
    }

    [System.Xml.Serialization.XmlAttribute]
    public bool ApplyFilter
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    private ExpanderState _expanderState;

    private bool _applyFilter;
  }
}
